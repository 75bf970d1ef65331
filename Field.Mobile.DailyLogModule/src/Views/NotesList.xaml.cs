/*
 * Code-behind for a notes page that builds its content, hides the navigation bar and, on desktop
 * only, also hides the back button.
 */
using Prism.Navigation;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.Views
{
    public partial class NotesList : ContentPage
    {
        public NotesList()
        {
            InitializeComponent();
            InitializeLists();
            NavigationPage.SetHasNavigationBar(this, false);

            // Only the desktop idiom loses the back button; phone and tablet pages keep it.
            if (Device.Idiom == TargetIdiom.Desktop)
                NavigationPage.SetHasBackButton(this, false);
        }
    }
}
