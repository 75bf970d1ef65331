using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CapturedWeatherCell : ContentView
    {
        public CapturedWeatherCell()
        {
            // Loads the markup layout; named child elements are null until this runs.
            InitializeComponent();
        }
    }
}
