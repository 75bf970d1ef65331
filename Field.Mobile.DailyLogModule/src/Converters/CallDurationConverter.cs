/*
 * Turns a whole number of minutes into a duration label, taking the unit words from the localized
 * string resources.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Field.Strings;

namespace Field.Mobile.DailyLogModule.Converters
{
    public class CallDurationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            // The value must be a boxed int; null and zero both give an empty label, so nothing is
            // shown.
            var minutes = (int) value;
            if (minutes == 0)
                return string.Empty;
            
            var totalTimeSpan = TimeSpan.FromMinutes(minutes);
            
            if (minutes < 60)
            {
                return $"{totalTimeSpan.Minutes} {DailyLogLocalization.Minutes}";
            }
            else if (minutes == 60)
            {
                // Exactly 60 uses the singular hour word and has no minutes part.
                return $"{1} {DailyLogLocalization.Hour}";
            }
            else
            {
                // Above 60 both parts are always shown, so 90 gives "1 Hours 30 Minutes" and 120
                // gives "2 Hours 0 Minutes", with the localized words.
                var hourValue = $"{totalTimeSpan.Hours} {DailyLogLocalization.Hours}";
                var minuteValue = $"{totalTimeSpan.Minutes} {DailyLogLocalization.Minutes}";
                return $"{hourValue} {minuteValue}";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
