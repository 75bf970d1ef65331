/*
 * Code-behind for a carousel page without a navigation bar that reports each carousel position
 * change, previous and current, to its view model.
 */
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkItemsCarouselPage : ContentPage
    {
        public WorkItemsCarouselPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The handler is added here and removed in OnDisappearing, so it runs only while the
            // page is shown and repeated appearances never stack duplicates.
            WorkItemsCarouselView.PositionChanged += WorkItemsCarouselView_PositionChanged;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            WorkItemsCarouselView.PositionChanged -= WorkItemsCarouselView_PositionChanged;
        }

        private void WorkItemsCarouselView_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            var viewModel = BindingContext as ViewModels.WorkItemsCarouselPageViewModel;
            // Nothing happens when the binding context is not a WorkItemsCarouselPageViewModel.
            viewModel?.OnPositionChanged(e.PreviousPosition, e.CurrentPosition);
        }
    }
}
