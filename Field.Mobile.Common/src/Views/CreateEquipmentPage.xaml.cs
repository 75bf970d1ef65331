/*
 * Defines a XAML-compiled page that loads its markup, then hides the navigation bar and its back
 * button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateEquipmentPage : ContentPage
    {
        public CreateEquipmentPage()
        {
            InitializeComponent();

            // Both settings only matter when a NavigationPage hosts this page.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
