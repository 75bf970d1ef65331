/*
 * Sets up a page from its compiled XAML, links the navigation bar's slide menu to this page in
 * both directions, and hides the NavigationPage bar and back button.
 */
using Field.Mobile.Common.Views;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DocControlModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateEditFolder : TelemetryMenuContainerPage
    {
        public CreateEditFolder()
        {
            InitializeComponent();

            this.SlideMenu                      = this.NavigationBar.SlideMenu;
            this.NavigationBar.MenuContainer    = this;

            // These settings only take effect when the page is shown inside a NavigationPage.
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            Xamarin.Forms.NavigationPage.SetHasBackButton(this, false);
        }
    }
}
