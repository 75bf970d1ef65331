using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// Puts Prefix before and Postfix after the value's text; an empty value stays empty.
    /// </summary>
    public class PadTextConverter : IValueConverter
    {
        public string Prefix { get; set; }

        public string Postfix { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value?.ToString();
            return string.IsNullOrEmpty(text) ? text : $"{Prefix}{text}{Postfix}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
