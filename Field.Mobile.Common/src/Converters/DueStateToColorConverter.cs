using System;
using System.Globalization;
using Field.Mobile.Common.Enums;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// A record's due state as the background colour of its due-date banner: past due red, due
    /// today orange, coming due yellow, otherwise the light steel of an ordinary date.
    /// </summary>
    public class DueStateToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as DueState?)
            {
                case DueState.PastDue:
                    return Style.Colors.BritetecRed500;
                case DueState.Due:
                    return Style.Colors.BritetecOrange500;
                case DueState.ComingDue:
                    return Style.Colors.BritetecYellow500;
                default:
                    return Style.Colors.BritetecSteelDark;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
