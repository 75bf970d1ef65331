/*
 * Declares a Xamarin.Forms content view that exposes a captured daily-log weather summary as a
 * bindable property.
 */
using Field.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    public partial class WeatherSummaryCell : ContentView
    {
        /// <summary>
        /// Registered under the name WeatherSummary with this cell as owner, so XAML bindings can
        /// set it; no default value or change callback is given.
        /// </summary>
        public static readonly BindableProperty WeatherSummaryProperty =
            BindableProperty.Create(nameof(WeatherSummary), typeof(DailyLogCapturedWeatherSummary), typeof(WeatherSummaryCell));
    }
}
