/*
 * Picks one of two objects set on the converter by a bound flag and hands the chosen one back as
 * it is; ConvertBack throws, so binding runs one way.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// True gives TrueValue, anything else FalseValue.
    /// </summary>
    public class BooleanToObjectConverter : IValueConverter
    {
        public object TrueValue { get; set; }

        public object FalseValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A boxed true is the only input that reaches TrueValue; null or any non-bool falls to
            // FalseValue, which is null if never set.
            return value is bool flag && flag ? TrueValue : FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
