/*
 * Formats a byte count with a binary unit for display, dividing by 1024 until the number fits the
 * unit; ConvertBack throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// A size in bytes as text with its unit: 1536 gives "1.5 KB".
    /// </summary>
    public class FileSizeConverter : IValueConverter
    {
        /// <summary>
        /// The division loop's count indexes this array, and TB is the last entry, so anything
        /// larger stays in TB, e.g. 2048 TB.
        /// </summary>
        private static readonly string[] Suffixes = { "B", "KB", "MB", "GB", "TB" };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // Text is parsed with the invariant culture; a value that cannot convert to a number
            // throws.
            var size = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            var order = 0;
            // Example: 1536 is divided once to 1.5, and order 1 picks KB.
            while (size >= 1024 && order < Suffixes.Length - 1)
            {
                size /= 1024;
                order++;
            }

            // The 0.## pattern keeps at most two decimals and drops trailing zeros, so 1024 gives
            // "1 KB"; culture sets the decimal separator.
            return string.Format(culture, "{0:0.##} {1}", size, Suffixes[order]);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
