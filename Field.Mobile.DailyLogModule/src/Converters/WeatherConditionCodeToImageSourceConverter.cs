/*
 * Turns a weather condition code into an image file name, with an optional large variant. Each
 * known code maps to a fixed base name, and unknown codes give no image.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Field.DTOs.Enums;

namespace Field.Mobile.DailyLogModule.Converters
{
    public class WeatherConditionCodeToImageSourceConverter : IValueConverter
    {
        /// <summary>
        /// Whether or not to use the large images.
        /// </summary>
        public bool LargeImage { get; set; } = false;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed WeatherConditionCode; null throws when it is unboxed.
            var code = (WeatherConditionCode)value;
            var icon = string.Empty;

            // Base names are listed case by case and do not all match the enum names; for example,
            // HailSleet maps to hail_pellets_sleet.
            switch (code)
            {
                case WeatherConditionCode.ClearDay:
                    icon = "clear_day";
                    break;
                case WeatherConditionCode.ClearNight:
                    icon = "clear_night";
                    break;
                case WeatherConditionCode.Drizzle:
                    icon = "drizzle";
                    break;
                case WeatherConditionCode.Fog:
                    icon = "fog";
                    break;
                case WeatherConditionCode.HailSleet:
                    icon = "hail_pellets_sleet";
                    break;
                case WeatherConditionCode.MostlyClearDay:
                    icon = "mostly_clear_day";
                    break;
                case WeatherConditionCode.MostlyClearNight:
                    icon = "mostly_clear_night";
                    break;
                case WeatherConditionCode.MostlyCloudy:
                    icon = "mostly_cloudy";
                    break;
                case WeatherConditionCode.Overcast:
                    icon = "overcast";
                    break;
                case WeatherConditionCode.PartlyCloudyDay:
                    icon = "partly_cloudy_day";
                    break;
                case WeatherConditionCode.PartlyCloudyNight:
                    icon = "partly_cloudy_night";
                    break;
                case WeatherConditionCode.Rain:
                    icon = "rain";
                    break;
                case WeatherConditionCode.SmokeDay:
                    icon = "smoke_day";
                    break;
                case WeatherConditionCode.SmokeNight:
                    icon = "smoke_night";
                    break;
                case WeatherConditionCode.Snow:
                    icon = "snow";
                    break;
                case WeatherConditionCode.Thunderstorm:
                    icon = "thunderstorm";
                    break;
                case WeatherConditionCode.Wind:
                    icon = "wind";
                    break;
                case WeatherConditionCode.WintryMix:
                    icon = "wintry_mix";
                    break;
                // Undefined, and any code without a case, leave icon empty.
                case WeatherConditionCode.Undefined:
                default:
                    break;
            }

            // An empty icon returns an empty string, never a bare ".png". Otherwise LargeImage
            // adds "_lg", so Rain gives "rain.png" or "rain_lg.png", and ClearNight gives
            // "clear_night.png" or "clear_night_lg.png".
            return string.IsNullOrEmpty(icon)
                ? string.Empty
                : $"{icon}{(LargeImage ? "_lg" : string.Empty)}.png";
        }

        /// <summary>
        /// Only one-way conversion is supported; converting back always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
