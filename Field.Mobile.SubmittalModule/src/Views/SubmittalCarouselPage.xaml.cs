/*
 * Code-behind for a carousel page with no navigation bar that passes each carousel position change
 * to its view model as a previous and current index pair. The handler is attached while the page
 * is shown and detached when it disappears.
 */
using Field.Mobile.SubmittalModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.SubmittalModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittalCarouselPage : ContentPage
    {
        public SubmittalCarouselPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            SubmittalCarouselView.PositionChanged += SubmittalCarouselView_PositionChanged;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            SubmittalCarouselView.PositionChanged -= SubmittalCarouselView_PositionChanged;
        }
        private void SubmittalCarouselView_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            // If the binding context is not the carousel view model, the change is ignored.
            if (BindingContext is SubmittalCarouselPageViewModel vm)
            {
                vm.OnPositionChanged(e.PreviousPosition, e.CurrentPosition);   
            }
        }
    }
}
