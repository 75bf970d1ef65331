using Field.Mobile.DailyLogModule.ViewModels.Interfaces;
using Field.Mobile.DailyLogModule.Views.Controls;
using Prism.Navigation;
using SlideOverKit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WeatherList : ContentPage
	{
		public WeatherList()
		{
			// Named elements such as NavigationBar stay null until this call builds the XAML.
			InitializeComponent();
		}
	}
}
