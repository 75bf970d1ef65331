/*
 * Xamarin.Forms page whose constructor builds its compiled XAML layout and hides the navigation
 * chrome.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CopyPreviousSelectionList : ContentPage
    {

        public CopyPreviousSelectionList()
        {
            InitializeComponent();

			 // These attached properties only apply when this page is hosted inside a
			 // NavigationPage.
			 NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
