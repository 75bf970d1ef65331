using System;
using System.Globalization;
using DralaRix.Forms.Helpers;
using Xamarin.Forms;

namespace DralaRix.Forms.Converters
{
    /// <summary>
    /// Converts a date time to the various team date and time message formats
    /// </summary>
    public class TeamDateTimeConverter : IValueConverter
    {
        /// <summary>
        /// The date time conversion options for expected results for this
        /// converter
        /// </summary>
        public enum Option
        {
            /// <summary>
            /// Empty or nondefined
            /// </summary>
            None,

            /// <summary>
            /// Result should only be date
            /// </summary>
            Date,

            /// <summary>
            /// Result should only be time
            /// </summary>
            Time,

            /// <summary>
            /// Result should be in date, time, format
            /// </summary>
            DTG
        }

        /// <summary>
        /// Gets or sets whether or not the result should be in all caps
        /// </summary>
        public bool ToUpper { get; set; } = true;

        /// <summary>
        /// Gets or sets placeholder text for when the date time value isn't defiend
        /// </summary>
        public string Placeholder { get; set; } = string.Empty;

        /// <summary>
        /// Convert the object value to a formated string based on the given type, parameters, and culture
        /// </summary>
        /// <param name="value">The object value to convert</param>
        /// <param name="targetType">The target type of the conversion</param>
        /// <param name="parameter">Any optional parameters required for conversion</param>
        /// <param name="culture">The culture during the conversion</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // No parameter means the full date-and-time label. An unparseable parameter leaves
            // option at its default, None, which returns the placeholder.
            Option option;
            if (parameter == null)
                option = Option.DTG;
            else
                Enum.TryParse(parameter.ToString(), true, out option);

            // Null, DateTime and other types are not DateTimeOffset, so they also show the
            // placeholder instead of throwing on the cast.
            if (!(value is DateTimeOffset) || option.Equals(Option.None))
            {
                return Placeholder;
            }

            string result = string.Empty;
            DateTimeOffset dateTime = (DateTimeOffset)value;
            switch (option)
            {
                case Option.Date:
                    // The date label uses the value as given, while the time and combined labels
                    // below treat the clock time as UTC and move it to local time, so near
                    // midnight the two may name different days.
                    result = ConvertToTeamDate(dateTime);
                    break;
                case Option.Time:
                    // SpecifyKind drops the original offset and reads the clock time as UTC; a
                    // value of 14:00 +02:00 is therefore treated as 14:00 UTC before conversion.
                    var localTime = new DateTimeOffset(DateTime.SpecifyKind(dateTime.DateTime, DateTimeKind.Utc)).LocalDateTime;
                    result = ConvertToTeamTime(localTime);
                    break;
                case Option.DTG:
                    var localDateTime = new DateTimeOffset(DateTime.SpecifyKind(dateTime.DateTime, DateTimeKind.Utc)).LocalDateTime;
                    result = ConvertToTeamDateTime(localDateTime);
                    break;
            }

            // ToUpper uses the current culture, so "Today at 3:05 pm" becomes "TODAY AT 3:05 PM".
            return ToUpper ? result.ToUpper() : result;
        }

        /// <summary>
        /// Builds labels such as "Yesterday at 9:30 AM" or "Mar 4 at 9:30 AM".
        /// </summary>
        private string ConvertToTeamDateTime(DateTimeOffset dateTime)
        {
            string date = ConvertToTeamDate(dateTime);
            string time = ConvertToTeamTime(dateTime);
            return date + " at " + time;
        }

        private string ConvertToTeamTime(DateTimeOffset dateTime)
        {
            // The 12-hour format has no leading zero on the hour. It uses the current culture's
            // AM/PM designators, not the culture passed to Convert.
            var format = "h:mm tt";
            return dateTime.ToString(format);
        }

        private string ConvertToTeamDate(DateTimeOffset dateTime)
        {
            string result = string.Empty;
            // The comparisons go through TimeProvider.Current, so tests can fix "today". Only the
            // calendar date is compared, and the time of day is ignored.
            if (dateTime.Date.Equals(TimeProvider.Current.Today.Subtract(TimeSpan.FromDays(1))))
            {
                result = "Yesterday";
            }
            else if (dateTime.Date.Equals(TimeProvider.Current.Today))
            {
                result = "Today";
            }
            else if (dateTime.Date.Equals(TimeProvider.Current.Today.AddDays(1)))
            {
                result = "Tomorrow";
            }
            else
            {
                // The year is shown only when it differs from the current year, e.g. "Mar 4" this
                // year and "Mar 4, 2021" otherwise.
                var format = dateTime.Year == TimeProvider.Current.Now.Year
                    ? "MMM d"
                    : "MMM d, yyyy";
                result = dateTime.ToString(format);
            }

            return result;
        }

        /// <summary>
        /// Convert back will not be implemented for this converter
        /// </summary>
        /// <param name="value">The object value being converted from</param>
        /// <param name="targetType">The target type of the conversion</param>
        /// <param name="parameter">Optional conversion parameters</param>
        /// <param name="culture">The culture during the conversion</param>
        /// <returns>Since this will not be used the throw not implemented exception will always be thrown</returns>
        /// <exception cref="NotImplementedException">Thrown always for this converter</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported; a two-way binding would throw here.
            throw new NotImplementedException();
        }
    }
}
