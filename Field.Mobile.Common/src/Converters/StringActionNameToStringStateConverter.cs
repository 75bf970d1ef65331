using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// An activity-log name as the words it is made of, e.g. the action "StateChanged" gives
    /// "State Changed" and the field name "DueDate" gives "Due Date". Null gives an empty string.
    /// </summary>
    public class StringActionNameToStringStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ToWords(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Puts a space before each capital that follows a lower-case letter or digit.
        /// </summary>
        public static string ToWords(string name)
        {
            return string.IsNullOrEmpty(name) ? string.Empty : Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])", " ");
        }
    }
}
