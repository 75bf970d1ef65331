/*
 * Code-behind for a XAML page that builds its compiled layout and then hides the navigation bar.
 */
using Field.Mobile.Common.Views.Controls;
using Prism.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOFilterPage : ContentPage
    {

        public PCOFilterPage()
        {
            InitializeComponent();

            // This only takes effect when the page is shown inside a NavigationPage.
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
