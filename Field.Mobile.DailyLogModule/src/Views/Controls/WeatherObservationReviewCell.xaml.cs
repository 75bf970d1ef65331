/*
 * Code-behind for a compiled XAML control; its constructor only loads the markup.
 */
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WeatherObservationReviewCell
    {
        public WeatherObservationReviewCell()
        {
            // Builds the XAML-declared elements, so named children are null before this runs.
            InitializeComponent();
        }
    }
}
