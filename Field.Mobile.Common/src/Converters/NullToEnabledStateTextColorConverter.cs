using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// The text colour of an action that waits on a choice: gray while nothing is chosen (null),
    /// blue once something is.
    /// </summary>
    public class NullToEnabledStateTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? Style.Colors.BritetecGravelLight : Style.Colors.BritetecBlue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
