/*
 * Builds a compiled XAML page and hides its navigation bar and back button when shown inside a
 * NavigationPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Field.Mobile.DailyLogModule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CreateEditWeatherObservation : ContentPage
	{
		public CreateEditWeatherObservation()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			NavigationPage.SetHasBackButton(this, false);
		}
	}
}
