/*
 * Formats a DateTimeOffset as an all-caps day heading. It adds a TODAY or YESTERDAY prefix
 * relative to the device clock and leaves out the year when it is the current year.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.Converters
{
    public class DailyLogsDateTimeConverter : IValueConverter
    {
        /// <summary>
        /// Month and weekday names come from the current culture, because ToString is called
        /// without a format provider.
        /// </summary>
        public const string ShortFormat = "dddd, MMM dd";
        public const string LongFormat = "dddd, MMM dd, yyyy";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a DateTimeOffset, null included, gives an empty string.
            if(!(value is DateTimeOffset val))
                return string.Empty;

            var assignedDate = val;
            var now = (assignedDate.LocalDateTime.Kind == DateTimeKind.Utc) ? DateTime.UtcNow : DateTime.Now;
            var textDate = "";

            if (DateTime.Compare(now.Date, assignedDate.Date) == 0)
            {
                textDate += "TODAY - ";
            }
            else if (DateTime.Compare(now.Date, assignedDate.AddDays(1).Date) == 0)
            {
                textDate += "YESTERDAY - ";
            }

            //if it is the same year, format our string showing that its the same year
            if (now.Year == assignedDate.Year)
            {
                textDate += assignedDate.ToString(ShortFormat).ToUpper(); 
            }
            else
            {
                // Dates in another year, past or future, get the year appended.
                textDate += assignedDate.ToString(LongFormat).ToUpper();
            }

        return textDate;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
