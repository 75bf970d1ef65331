/*
 * Builds a one-line wind text from captured weather, choosing the speed field and unit from the
 * record's UseImperialUnits flag.
 */
using System;
using System.Globalization;
using Field.Models;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.Converters
{
    public class DailyLogCapturedWeatherToWindStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DailyLogCapturedWeather dailyLogCapturedWeather)
            {
                // The direction follows the unit, so an imperial speed of 12 with direction NW
                // renders "12 mph NW".
                return dailyLogCapturedWeather.UseImperialUnits ? $"{dailyLogCapturedWeather.WindSpeedMPH} mph {dailyLogCapturedWeather.WindDirection}" : $"{dailyLogCapturedWeather.WindSpeedKPH} kph {dailyLogCapturedWeather.WindDirection}";
            }

            // Any other input, null included, gives an empty string.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
