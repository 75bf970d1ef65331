/*
 * Xamarin.Forms page code-behind that builds its compiled XAML layout and hides the navigation bar
 * on construction.
 */
using Field.Mobile.ChangeMgmtModule.ViewModels;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.ChangeMgmtModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOCreateEditLineItem : ContentPage
    {
        public PCOCreateEditLineItem()
        {
            InitializeComponent();
            // The page shows no bar when it is inside a NavigationPage, so this page has no
            // built-in back button or title bar.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
