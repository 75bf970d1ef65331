/*
 * Page code-behind that builds its XAML layout, then hides the navigation bar and back button.
 */
using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms;

namespace Field.Mobile.DrawingModule.Views
{
    public partial class DrawingRevisionSelection : ContentPage
    {
        public DrawingRevisionSelection()
        {
            InitializeComponent();

            // These settings only take effect when the page is shown inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }
    }
}
