/*
 * Code-behind for a compiled XAML page that builds its markup, then hides the navigation bar
 * whenever the page is shown inside a NavigationPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewPage : ContentPage
    {
        public ReviewPage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
			
			// The desktop idiom also drops the back button, while other idioms keep the default.
			if (Device.Idiom == TargetIdiom.Desktop) {
				NavigationPage.SetHasBackButton(this, false);
			}
        }
    }
}
