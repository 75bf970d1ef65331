/*
 * Code-behind for a photo tagging page that hides the standard navigation bar, hands its own bar's
 * slide menu to the base page, and forwards back presses and chip taps to the bound view model's
 * commands; on phones it requests a portrait lock while visible and an unlock when hidden.
 */
using System;
using Field.Mobile.Common.Views;
using Field.Mobile.PhotoModule.ViewModels;
using XF.Material.Forms.UI;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace Field.Mobile.PhotoModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Views\\PhotoTagging.xaml")]
    public partial class PhotoTagging : TelemetryMenuContainerPage
    {
        public PhotoTagging()
        {
            InitializeComponent();

            // This must follow InitializeComponent, because that call creates the NavigationBar
            // element.
            SlideMenu = NavigationBar.SlideMenu;
            NavigationBar.MenuContainer = this;
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as PhotoTaggingViewModel)?.BackCommand.Execute(null);
            // Returning true stops the platform from popping the page, so the command alone
            // decides navigation; if no matching view model is bound, the press does nothing.
            return true;
        }

        private void MaterialChip_ActionImageTapped(object sender, System.EventArgs e)
        {
            // The tapped chip itself is the command parameter; the cast throws if the sender is
            // not a MaterialChip.
            var c = (MaterialChip) sender;
            (BindingContext as PhotoTaggingViewModel)?.RemoveTagCommand.Execute(c);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (Device.Idiom == TargetIdiom.Phone)
            {
                // This is paired with the unlock message in OnDisappearing, so the lock lasts only
                // while the page is shown.
                MessagingCenter.Send(this, "lockPortraitOrientation");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (Device.Idiom == TargetIdiom.Phone)
            {
                MessagingCenter.Send(this, "unlockOrientation");
            }
        }
    }
}
