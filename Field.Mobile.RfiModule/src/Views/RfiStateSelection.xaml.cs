/*
 * Compiled XAML page that loads its markup, then hides the back button and navigation bar when
 * hosted in a NavigationPage.
 */
namespace Field.Mobile.RfiModule.Views
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RfiStateSelection : ContentPage
    {
        public RfiStateSelection()
        {
            // Builds the controls declared in the XAML, so it runs before the page is configured.
            InitializeComponent();

            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
