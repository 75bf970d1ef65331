/*
 * Hides the navigation bar, then tracks carousel position changes while the page is shown, logging
 * a view telemetry event for the view model's current item before passing the old and new
 * positions to the view model.
 */
using Field.Mobile.RfiModule.Extensions;
using Field.Mobile.RfiModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.RfiModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RfiCarouselPage : ContentPage
    {
        public RfiCarouselPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Paired with the unsubscribe in OnDisappearing so that repeated appearances never
            // attach the handler twice.
            RfiCarouselView.PositionChanged += RfiCarouselView_PositionChanged;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            RfiCarouselView.PositionChanged -= RfiCarouselView_PositionChanged;
        }

        private void RfiCarouselView_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            var viewModel = BindingContext as RfiCarouselPageViewModel;
            // A missing view model or current item yields null and skips telemetry.
            var rfi = ((RfiDetailViewModel)(object)viewModel?.CurrentItem)?.Rfi;
            if (rfi != null)
            {
                rfi.AddTelemetryEvent("ItemDetail", "Viewed");
            }
            viewModel?.OnPositionChanged(e.PreviousPosition, e.CurrentPosition);
        }
    }
}
