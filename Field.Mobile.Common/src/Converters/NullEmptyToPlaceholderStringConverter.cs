/*
 * Substitutes fallback text for a missing value in a one-way binding; any non-null value is shown
 * through its ToString.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// Shows Placeholder in place of a null or empty text.
    /// </summary>
    public class NullEmptyToPlaceholderStringConverter : IValueConverter
    {
        public string Placeholder { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value?.ToString();
            // Whitespace-only text is kept as it is, not replaced; with Placeholder unset, empty
            // input returns null.
            return string.IsNullOrEmpty(text) ? Placeholder : text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
