/*
 * Compiled-XAML page that loads its markup, then hides the back button and navigation bar when a
 * NavigationPage hosts it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeneratePdfOptions : ContentPage
    {
        public GeneratePdfOptions()
        {
            // Creates the controls declared in the page's XAML markup.
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
