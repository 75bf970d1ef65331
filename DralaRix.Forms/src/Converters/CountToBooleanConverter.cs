/*
 * Turns an int count into a bool. With CountToCompare unset, it reports whether the count is
 * positive; otherwise it reports whether the count equals that number, or differs from it when
 * Negated is set. Null gives false.
 */
using System;
using Xamarin.Forms;

namespace DralaRix.Forms.Converters
{
    public class CountToBooleanConverter : IValueConverter
    {
        public int? CountToCompare { get; set; }

        public bool Negated { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return false;

            if (CountToCompare != null)
            {
                if (Negated)
                {
                    return (int)value != CountToCompare.Value;
                }
                return (int)value == CountToCompare.Value;
            }
            // Negated has no effect on this path, so a count of 0 gives false and 3 gives true.
            return (int)value > 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
