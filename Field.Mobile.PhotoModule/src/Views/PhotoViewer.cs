/*
 * Photo page that hides the standard navigation bar, links its own bar's slide menu both ways and
 * sends hardware back presses to the view model's back command.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoViewer : Field.Mobile.Common.Views.TelemetryMenuContainerPage
    {
        public PhotoViewer()
        {
            InitializeComponent();
            SlideMenu = NavigationBar.SlideMenu;
            NavigationBar.MenuContainer = this;
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as ViewModels.PhotoViewerViewModel)?.BackCommand.Execute(null);
            // True stops the default page pop.
            return true;
        }
    }
}
