/*
 * Content page that builds its XAML-defined layout, then hides the navigation bar.
 */
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.Views
{
    public partial class PCOUpdateMarkup : ContentPage
    {
        public PCOUpdateMarkup()
        {
            InitializeComponent();

            // Takes effect only while a NavigationPage hosts this page.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
