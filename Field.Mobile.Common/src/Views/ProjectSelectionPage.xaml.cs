/*
 * Builds a XAML-compiled Xamarin.Forms page and hides the navigation bar while it is shown.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectSelectionPage : ContentPage
    {
        public ProjectSelectionPage()
        {
            InitializeComponent();
            // This has an effect only when the page is hosted inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
