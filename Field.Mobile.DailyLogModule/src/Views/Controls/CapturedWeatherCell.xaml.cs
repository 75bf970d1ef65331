/*
 * Code-behind for a reusable view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CapturedWeatherCell : ContentView
    {
		public CapturedWeatherCell()
		{
			// Builds the children declared in XAML; without this call the view shows nothing.
			InitializeComponent();
		}
    }
}
