/*
 * Builds a Xamarin.Forms page from its compiled XAML and hides the navigation bar while the page
 * is inside a NavigationPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectInfo : ContentPage
    {
        public ProjectInfo()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Only the desktop idiom also drops the back button.
            if (Device.Idiom == TargetIdiom.Desktop)
                NavigationPage.SetHasBackButton(this, false);
        }
    }
}
