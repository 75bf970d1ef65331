/*
 * Code-behind for a carousel page that hides the navigation bar and passes carousel position
 * changes to its view model. It does this only while the page is on screen: it subscribes when the
 * page appears and unsubscribes when it disappears.
 */
using Field.Mobile.FormModule.ViewModels;
using Prism.Mvvm;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.FormModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormCarouselPage : ContentPage
    {
        public FormCarouselPage()
        {
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This pairs with the removal in OnDisappearing, so each appearance adds exactly one
            // handler and repeated visits do not stack duplicate calls.
            FormCarouselView.PositionChanged += FormCarouselView_PositionChanged;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            FormCarouselView.PositionChanged -= FormCarouselView_PositionChanged;
        }

        private void FormCarouselView_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            // If the binding context is null or of another type, the position change is silently
            // ignored.
            if (BindingContext is FormCarouselPageViewModel viewModel)
            {
                viewModel.OnPositionChanged(e.PreviousPosition, e.CurrentPosition);
            }
        }
    }
}
