/*
 * Code-behind for a work-items page that hosts a team navigation slide menu, forwards its
 * appearance to the work list view and sends hardware back presses to its view model.
 */
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    public partial class WorkItems : TelemetryMenuContainerPage
    {
        public WorkItems()
        {
            InitializeComponent();
            // The page takes the team navigation's slide menu and registers itself as that
            // navigation's menu container, linking the two both ways.
            SlideMenu = TeamNavigation.SlideMenu;
            TeamNavigation.MenuContainer = this;
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            WorkListView.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (Device.RuntimePlatform != Device.UWP)
            {
                HideMenu();
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            SlideMenu.HeightRequest = height;
            // The explicit Layout call applies the page's new height to the menu at once, keeping
            // its position and width.
            SlideMenu.Layout(new Rectangle(SlideMenu.X,SlideMenu.Y, SlideMenu.Width, height));
        }

        protected override bool OnBackButtonPressed()
        {
            var viewModel = BindingContext as ViewModels.WorkItemsViewModel;
            viewModel?.BackCommand.Execute(null);

            // Returning true marks the press as handled, so the default back navigation never
            // runs, even when no WorkItemsViewModel is bound.
            return true;
        }
    }
}
