/*
 * Code-behind for a Xamarin.Forms page that builds its compiled XAML layout, then hides its
 * navigation bar and back button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DateTypeSelection : ContentPage
    {
        public DateTypeSelection()
        {
            InitializeComponent();

            // These attached properties only take effect when the page is shown inside a
            // NavigationPage.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
