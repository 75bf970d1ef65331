/*
 * Syncfusion stacking 100% bar series whose data markers take their color from its own
 * DataMarkerColor property, which the constructor binds to the marker's color so that setting it
 * recolors the markers.
 */
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectSubMetricsBarChartSeries : StackingBar100Series
    {
        /// <summary>
        /// Gets or sets the color of data marker
        /// </summary>
        public Color DataMarkerColor
        {
            get
            {
                return (Color)GetValue(DataMarkerColorProperty);
            }
            set
            {
                // Returns early when the color is unchanged, so no store or change notification
                // happens.
                if (DataMarkerColor == value)
                    return;
                SetValue(DataMarkerColorProperty, value);
                OnPropertyChanged(nameof(DataMarkerColor));
            }
        }

        /// <summary>
        /// Bindable Property for DataMarkerColor.
        /// </summary>
        public static BindableProperty DataMarkerColorProperty =
            BindableProperty.Create(nameof(DataMarkerColor), typeof(Color), typeof(ProjectSubMetricsBarChartSeries), defaultValue: null, BindingMode.TwoWay);
        

        public ProjectSubMetricsBarChartSeries()
        {
            InitializeComponent();
            // Runs after InitializeComponent loads the series' XAML; the explicit source is this
            // series rather than its BindingContext, so the marker follows DataMarkerColor.
            DataMarker.SetBinding(ChartDataMarker.MarkerColorProperty, new Binding("DataMarkerColor", BindingMode.Default, null,null,null, this));
        }
    }
}
