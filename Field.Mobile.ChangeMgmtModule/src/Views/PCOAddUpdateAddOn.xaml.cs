/*
 * Compiled-XAML Xamarin.Forms page that builds its markup and hides the navigation bar.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOAddUpdateAddOn : ContentPage
    {
        public PCOAddUpdateAddOn()
        {
            InitializeComponent();
            // Takes effect only when this page is hosted inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
