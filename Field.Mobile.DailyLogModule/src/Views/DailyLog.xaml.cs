/*
 * Code-behind for a daily log page that hides the navigation bar, links the navigation bar's slide
 * menu to this page once a binding context arrives, keeps that menu at full page height on resize,
 * and sends the back button to the view model's back command.
 */
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Views;
using Field.Mobile.DailyLogModule.ViewModels;
using Prism.Navigation;
using System;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.Views
{
    public partial class DailyLog : TelemetryMenuContainerPage
    {
        private DailyLogViewModel ViewModel => BindingContext as DailyLogViewModel;

        public DailyLog()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            if (Device.Idiom == TargetIdiom.Desktop)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // On Android, OR-ing forces the page enabled each time it appears; on other platforms
            // IsEnabled is left unchanged.
            IsEnabled |= Device.RuntimePlatform.Equals("Android");
            DailyLogList.SelectedItem = null;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // On Android this disables the page when it leaves the screen; on other platforms
            // IsEnabled stays as it was.
            IsEnabled &= !Device.RuntimePlatform.Equals("Android");

            if (Device.RuntimePlatform != "UWP")
            {
                HideMenu();
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // SlideMenu is assigned only here, so resizing expects a binding context to have been
            // set first.
            if (BindingContext != null)
            {
                SlideMenu = NavigationBar.SlideMenu;
                NavigationBar.MenuContainer = this;
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            SlideMenu.HeightRequest = height;
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
        }

        protected override bool OnBackButtonPressed()
        {
            var dailyLogVM = BindingContext as DailyLogViewModel;
            dailyLogVM?.BackCommand.Execute(null);
            // Returning true consumes the press, so the default back navigation is skipped. If the
            // context is not a DailyLogViewModel, the press does nothing.
            return true;
        }
    }
}
