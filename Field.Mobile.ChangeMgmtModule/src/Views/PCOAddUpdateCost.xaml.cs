/*
 * Page code-behind that loads its compiled XAML layout and hides the navigation bar.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOAddUpdateCost : ContentPage
    {
        public PCOAddUpdateCost()
        {
            InitializeComponent();

            // The setting takes effect only when the page is shown inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
