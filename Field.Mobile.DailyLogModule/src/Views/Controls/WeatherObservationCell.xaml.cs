/*
 * Code-behind for a reusable Xamarin.Forms view whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WeatherObservationCell : ContentView
    {
        public WeatherObservationCell()
        {
            // Builds the XAML-declared content; without this call the view shows nothing.
            InitializeComponent();
        }
    }
}
