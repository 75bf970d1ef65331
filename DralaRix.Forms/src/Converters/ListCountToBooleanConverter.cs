using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace DralaRix.Forms.Converters
{
    /// <summary>
    /// Converts a list count to a boolean for determining if a control should be visible or not
    /// </summary>
    public class ListCountToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Convert the object value to a boolean based on the given type, parameters, and culture
        /// </summary>
        /// <param name="value">The object value to convert to a boolean</param>
        /// <param name="targetType">The target type of the conversion</param>
        /// <param name="parameter">Any optional parameters required for conversion</param>
        /// <param name="culture">The culture during the conversion</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any IList counts, including arrays and non-generic lists; an empty list gives false,
            // so a bound control stays hidden until items arrive.
            if (value is IList list)
            {
                return list.Count > 0;
            }
            else if (value is int integer)
            {
                // A raw count such as Attachments.Count can be bound directly; zero and negative
                // values both give false.
                return integer > 0;
            }

            // Null and every other type, including long or other numeric types, fall through to
            // false rather than throwing.
            return false;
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
