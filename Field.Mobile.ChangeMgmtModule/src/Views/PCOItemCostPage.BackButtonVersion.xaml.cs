/*
 * Hides the standard navigation bar and back button, and makes the page's own bar's back action
 * close the page as a modal.
 */
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOItemCostPage : ContentPage
    {
        public PCOItemCostPage()
        {
            InitializeComponent();

            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);

            // This back action pops the top modal page, so it only closes this page when the page
            // was shown modally.
            NavigationBar.BackButtonDelegate = () =>
            {
                Navigation.PopModalAsync();
            };
        }
    }
}
