using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// A count as text with its noun, e.g. "1 person" or "3 people"; no count (0 or null) gives
    /// an empty string, so a selector shows that nothing is chosen.
    /// </summary>
    public class ListCountToTextConverter : IValueConverter
    {
        public string SingularSuffix { get; set; }

        public string PluralSuffix { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var count = value is int number ? number : 0;
            if (count == 0)
                return string.Empty;

            return $"{count} {(count == 1 ? SingularSuffix : PluralSuffix)}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
