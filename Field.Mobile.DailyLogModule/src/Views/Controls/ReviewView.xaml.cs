/*
 * Builds the review view from its markup, then gives four bindable lists their row templates: two
 * weather cell types and code-built labor and equipment rows.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewView : ContentView
    {
        public ReviewView()
        {
            // Builds the markup layout; named elements stay null until this runs.
            InitializeComponent();
            BindableLayout.SetItemTemplate(CapturedWeatherList, CreateCapturedWeatherTemplate());
            BindableLayout.SetItemTemplate(WeatherObservationsList, CreateWeatherObservationTemplate());
            // The method group is the template's factory, so each work log item gets its own
            // freshly built row.
            BindableLayout.SetItemTemplate(WorkLogList, new DataTemplate(CreateLaborItemView));
            BindableLayout.SetItemTemplate(EquipmentLogList, new DataTemplate(CreateEquipmentItemView));
        }
    }
}
