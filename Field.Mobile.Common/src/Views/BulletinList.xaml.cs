/*
 * Compiled XAML page that builds its controls, then hides the navigation bar and back button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#pragma warning disable IDE1006 // Naming styles

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BulletinList : ContentPage
    {
        public BulletinList()
        {
            InitializeComponent();

            // These settings only take effect when the page is shown inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }
    }
}
