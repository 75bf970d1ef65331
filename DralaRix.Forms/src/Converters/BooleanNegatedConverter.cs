using System;
using System.Globalization;
using Xamarin.Forms;

namespace DralaRix.Forms.Converters
{
    /// <summary>
    /// Turns true into false and back, in both directions; a value that is no bool counts as false.
    /// </summary>
    public class BooleanNegatedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool boolean && boolean);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }
}
