/*
 * Hosts the drawing PDF viewer's content in a full-screen page and passes display changes and the
 * hardware back button to its view model. The page only listens for display changes between
 * OnAppearing and OnDisappearing.
 */
using Field.Mobile.DrawingModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace Field.Mobile.DrawingModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawingPdfViewerCarouselPage : ContentPage
    {
        public DrawingPdfViewerCarouselPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            // The current drawing is shown with the drawing viewer's own layout.
            CurrentDrawingView.Content = new DrawingPdfViewer().Content;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The display event is static, so this subscription is removed in OnDisappearing to
            // stop a hidden page from receiving it.
            DeviceDisplay.MainDisplayInfoChanged += DeviceDisplay_MainDisplayInfoChanged;
        }

        private void DeviceDisplay_MainDisplayInfoChanged(object sender, DisplayInfoChangedEventArgs e)
        {
            var vm = BindingContext as DrawingPdfViewerCarouselPageViewModel;
            // Nothing happens when BindingContext is null or of another type.
            vm?.OnDisplayInfoChanged(e.DisplayInfo);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            DeviceDisplay.MainDisplayInfoChanged -= DeviceDisplay_MainDisplayInfoChanged;
        }

        protected override bool OnBackButtonPressed()
        {
            var vm = BindingContext as DrawingPdfViewerCarouselPageViewModel;
            vm?.BackCommand.Execute(null);

            // Returning true consumes the back press, so the view model's command alone decides
            // what follows.
            return true;
        }
    }
}
