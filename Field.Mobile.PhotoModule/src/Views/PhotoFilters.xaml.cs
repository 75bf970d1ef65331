/*
 * Code-behind for a Xamarin.Forms page that loads its XAML layout and hides navigation bar and
 * back button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoFilters : ContentPage
    {
        public PhotoFilters()
        {
            InitializeComponent();
            // These settings only matter when a NavigationPage hosts this page.
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }
    }
}
