using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.Converters
{
    /// <summary>
    /// Shows a time of day, such as a call's time, as "9:30 AM", the time format of the team date
    /// labels.
    /// </summary>
    public class TeamTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is TimeSpan time))
                return string.Empty;

            return DateTime.Today.Add(time).ToString("h:mm tt");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
