using System;
using System.Globalization;
using Field.Mobile.Common.Enums;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// A record's priority as the colour its label is drawn in: high red, medium orange, low gray.
    /// </summary>
    public class PriorityToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value as Priority?)
            {
                case Priority.High:
                    return Style.Colors.BritetecRed500;
                case Priority.Medium:
                    return Style.Colors.BritetecOrange500;
                default:
                    return Style.Colors.BritetecGray;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
