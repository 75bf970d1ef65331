using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// The background of a list group header by its grouping level: top-level headers get the
    /// group header colour (#EDF1F4), nested ones white.
    /// </summary>
    public class GroupHeaderLevelToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int level && level > 1 ? Color.White : Color.FromHex("#EDF1F4");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
