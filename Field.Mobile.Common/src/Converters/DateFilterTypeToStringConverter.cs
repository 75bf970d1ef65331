/*
 * Gives the leading word of a date filter's label; DateFilterToDisplayConverter calls this
 * converter to start its own text, so each word must read naturally before a date.
 */
namespace Field.Mobile.Common.Converters
{
    using System;
    using System.Globalization;
    using Field.Models.Enums;
    using Xamarin.Forms;

    /// <summary>
    /// Names a date filter as the date selection shows it; no filter reads "All".
    /// </summary>
    public class DateFilterTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The as cast turns null or any value that is not a DateFilterType into null, which,
            // like None or any other unlisted member, falls to "All".
            switch (value as DateFilterType?)
            {
                case DateFilterType.Exact:
                    return "On";
                case DateFilterType.Range:
                    return "Between";
                case DateFilterType.Before:
                    return "Before";
                case DateFilterType.After:
                    return "After";
                default:
                    return "All";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
