/*
 * Photo browsing page that uses a slide menu. The constructor connects the navigation bar's menu
 * to the page and hides the platform bar, and resizing keeps the menu as tall as the page. Back
 * presses go to the view model's BackCommand. Appearing initializes the media plugin, and
 * disappearing clears the photo list and closes the menu except on UWP.
 */
using Field.Mobile.Common;
using Field.Mobile.PhotoModule.ViewModels;
using Plugin.Media;
using Prism.Mvvm;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoExplorer : Field.Mobile.Common.Views.TelemetryMenuContainerPage
    {
        public PhotoExplorer()
        {
            InitializeComponent();

            // OnSizeAllocated dereferences SlideMenu, so it must be set here.
            SlideMenu = NavigationBar.SlideMenu;
            NavigationBar.MenuContainer = this;

            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);

        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            SlideMenu.HeightRequest = height;
            // A new layout pass is run at once so the menu's height matches the new height
            // straight away.
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as PhotoExplorerViewModel)?.BackCommand.Execute(null);
            // Returning true blocks the default back navigation, so when the binding context is
            // not a PhotoExplorerViewModel, back does nothing.
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            
            PhotoCollectionView = null;

            if (Device.RuntimePlatform != Device.UWP)
            {
                HideMenu();
            }

        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance, and nothing waits for it to finish.
            await CrossMedia.Current.Initialize();
        }

    }
}
