/*
 * Page code-behind that builds its compiled XAML layout, then hides the navigation bar on every
 * device idiom.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WeatherList : ContentPage
	{
		public WeatherList()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			// Only desktop also drops the back button.
			if (Device.Idiom == TargetIdiom.Desktop)
			{
				NavigationPage.SetHasBackButton(this, false);
			}
		}
	}
}
