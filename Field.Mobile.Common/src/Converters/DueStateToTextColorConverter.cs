using System;
using System.Globalization;
using Field.Mobile.Common.Enums;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// The text colour that reads on the banner colour of <see cref="DueStateToColorConverter"/>:
    /// white on red and orange, dark on yellow and steel.
    /// </summary>
    public class DueStateToTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as DueState?)
            {
                case DueState.PastDue:
                case DueState.Due:
                    return Style.Colors.BritetecWhite;
                default:
                    return Style.Colors.BritetecAsphaltDark;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
