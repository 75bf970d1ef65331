/*
 * Photo thumbnail page code-behind that links its slide menu with the navigation bar control and
 * sends hardware back presses to the view model's BackCommand.
 */
using Field.Mobile.Common.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoThumbnailViewer : TelemetryMenuContainerPage
    {
        public PhotoThumbnailViewer()
        {
            InitializeComponent();

            // The page and its NavigationBar reference each other for the slide menu.
            SlideMenu = NavigationBar.SlideMenu;
            NavigationBar.MenuContainer = this;

            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as ViewModels.PhotoThumbnailViewerViewModel)?.BackCommand.Execute(null);
            // Returning true stops the default pop, even when the BindingContext is not a
            // PhotoThumbnailViewerViewModel.
            return true;
        }
    }
}
