/*
 * Compiled-XAML page that builds its layout, then hides the navigation bar and back button when
 * hosted in a NavigationPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.SubmittalModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittalStateSelection : ContentPage
    {
        public SubmittalStateSelection()
        {
            // Builds the controls declared in the XAML.
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
