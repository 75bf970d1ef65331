/*
 * Builds a XAML-compiled page and hides the navigation bar and back button a hosting
 * NavigationPage would show.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoPreferences : ContentPage
    {       
        public PhotoPreferences()
        {
            InitializeComponent();
            // These attached properties only take effect when the page sits inside a
            // NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }
    }
}
