/*
 * Sets up a page with no navigation bar or back button that hosts a list and a slide menu. Once a
 * binding context exists, the menu is taken from the page's navigation bar. The menu's height is
 * kept equal to the page's height. The back button is routed to the view model.
 */
using System;
using Field.Mobile.Common.Views;
using Field.Mobile.RfiModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.RfiModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RfiLog : TelemetryMenuContainerPage
    {
        public RfiLog()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // The menu is wired only after a binding context exists, and each later change repeats
            // the wiring.
            if (BindingContext != null)
            {
                SlideMenu = NavigationBar.SlideMenu;
                NavigationBar.MenuContainer = this;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // On Android this forces the page enabled on every appearance; elsewhere IsEnabled is
            // left as it was.
            IsEnabled |= Device.RuntimePlatform.Equals("Android");
            RfiList.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // This pairs with OnAppearing: Android pages are disabled while hidden, and other
            // platforms keep their state.
            IsEnabled &= !Device.RuntimePlatform.Equals("Android");
            if (Device.RuntimePlatform != "UWP")
            {
                HideMenu();
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            SlideMenu.HeightRequest = height;
            // Laying out at once, beside setting HeightRequest, makes the menu span the new height
            // right away.
            SlideMenu.Layout(new Rectangle(SlideMenu.X, SlideMenu.Y, SlideMenu.Width, height));
        }

        protected override bool OnBackButtonPressed()
        {
            var viewModel = BindingContext as RfiPaginatedLogViewModel;
            viewModel?.BackCommand.Execute(null);
            // Returning true consumes the press, so the platform never pops the page itself, even
            // when the binding context is another type.
            return true;
        }
    }
}
