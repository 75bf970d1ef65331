using System;
using System.Globalization;
using Xamarin.Forms;

namespace DralaRix.Forms.Converters
{
    /// <summary>
    /// True for a value that is set, false for null; Negated swaps the two.
    /// </summary>
    public class NullToBooleanConverter : IValueConverter
    {
        public bool Negated { get; set; } = false;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool result = value != null;
            return Negated ? !result : result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
