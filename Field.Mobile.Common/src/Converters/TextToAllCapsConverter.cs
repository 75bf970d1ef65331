/*
 * Upper-cases any bound value's text in a one-way binding, using the binding's culture when one is
 * given.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    public class TextToAllCapsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null stays null; casing follows culture rules, so under Turkish "i" becomes "İ".
            return value?.ToString().ToUpper(culture ?? CultureInfo.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
