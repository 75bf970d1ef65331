/*
 * Compiled XAML page that loads its layout and shows no navigation bar or back button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.IssueModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IssueStateSelection : ContentPage
    {
        public IssueStateSelection()
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
