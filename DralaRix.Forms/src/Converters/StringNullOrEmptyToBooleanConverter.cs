using System;
using System.Globalization;
using Xamarin.Forms;

namespace DralaRix.Forms.Converters
{
    /// <summary>
    /// Converter for checking if a string is null or empty to determine if a value should display or not
    /// </summary>
    public class StringNullOrEmptyToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Gets or sets whether or not the converted value is negated
        /// </summary>
        public bool Negated { get; set; } = false;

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
            // Null and any value whose ToString is empty both give false; whitespace-only text
            // counts as present and gives true.
            bool result = !string.IsNullOrEmpty(value?.ToString());
            // Negated lets the same converter show a placeholder when the text is missing, e.g. an
            // empty string gives true when Negated is set.
            if (Negated)
                return !result;
            else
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
