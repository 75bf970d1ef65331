using Field.Mobile.DailyLogModule.Views.Controls;
using Prism.Navigation;
using SlideOverKit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
	public partial class WeatherList : ContentPage
	{
	}
}
