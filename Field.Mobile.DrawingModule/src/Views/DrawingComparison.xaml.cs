/*
 * Compiled XAML page that loads its markup, then hides the navigation bar and back button when
 * hosted in a NavigationPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawingComparison : ContentPage
    {
        public DrawingComparison()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }
    }
}
