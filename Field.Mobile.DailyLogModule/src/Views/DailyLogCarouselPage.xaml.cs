/*
 * Page code-behind that hides the navigation bar and forwards carousel position changes, previous
 * and current index, to its view model while the page is visible.
 */
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.DailyLogModule.ViewModels;

namespace Field.Mobile.DailyLogModule.Views
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class DailyLogCarouselPage : ContentPage
    {
        public DailyLogCarouselPage ()
		{
			NavigationPage.SetHasNavigationBar(this, false);

            InitializeComponent ();
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();

            DailyLogCarouselView.PositionChanged += DailyLogCarouselView_PositionChanged;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Detaching here pairs with OnAppearing, so each return to the page leaves one
            // subscription rather than stacking handlers.
            DailyLogCarouselView.PositionChanged -= DailyLogCarouselView_PositionChanged;
        }

   
        void DailyLogCarouselView_PositionChanged(object sender, Xamarin.Forms.PositionChangedEventArgs e)
        {
            var vm = BindingContext as DailyLogCarouselPageViewModel;

            // Skipped when the binding context is not that view model type.
            vm?.OnPositionChanged(e.PreviousPosition, e.CurrentPosition);
        }
    }
}
