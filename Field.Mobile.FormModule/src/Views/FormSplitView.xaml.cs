/*
 * Shows a form page with no navigation bar or back button, takes its slide menu from the page's
 * NavigationBar, and sends the hardware back button to the view model's BackCommand. Each time the
 * page appears, the media plugin is initialized.
 */
using System;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.FormModule.ViewModels;
using Plugin.Media;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;

namespace Field.Mobile.FormModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormSplitView
    {
        public FormSplitView()
        {
            InitializeComponent();

            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // On Android this sets IsEnabled to true; other platforms keep their current value.
            IsEnabled |= Device.RuntimePlatform.Equals("Android");

            await CrossMedia.Current.Initialize();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // On Android this sets IsEnabled to false; other platforms are unchanged.
            IsEnabled &= !Device.RuntimePlatform.Equals("Android");

            if (Device.RuntimePlatform != Device.UWP)
            {
                // So there isn't a flicker when navigating between forms on iOS & Android
                HideMenu();
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext != null)
            {
                // Runs only once a binding context exists; the bar also gets this page as its menu
                // container.
                SlideMenu = NavigationBar.SlideMenu;
                NavigationBar.MenuContainer = this;
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Stretches the menu to the full allocated height, keeping its position and width.
            SlideMenu.HeightRequest = height;
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
        }

        protected override bool OnBackButtonPressed()
        {
            var bindingContext = BindingContext as FormSplitViewViewModel;
            bindingContext?.BackCommand.Execute(null);

            // Returning true consumes the back press, so the page is not popped by the platform;
            // BackCommand is skipped when the context isn't a FormSplitViewViewModel.
            return true;
        }
    }
}
