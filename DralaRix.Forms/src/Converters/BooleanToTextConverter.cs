/*
 * Turns a nullable bool binding value into one of three configurable strings, with null mapped to
 * NullText; ConvertBack throws.
 */
using System;
using Xamarin.Forms;

namespace DralaRix.Forms.Converters
{
    public class BooleanToTextConverter : IValueConverter
    {
        public string TrueText { get; set; }

        public string FalseText { get; set; }

        public string NullText { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return NullText;
            // A non-null value that is not a bool makes this cast throw, and an unset text
            // property yields null.
            return (bool)value ? TrueText : FalseText;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
