/*
 * Turns a Priority value into its display name taken from the RFI localization strings, so the
 * text follows the app's language; ConvertBack throws, making the binding one-way.
 */
using System;
using System.Globalization;
using Field.Mobile.Common.Enums;
using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// A record's priority as its localized name.
    /// </summary>
    public class PriorityToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a Priority, and any Priority member not listed below, returns
            // null rather than a fallback word.
            switch (value as Priority?)
            {
                case Priority.Low:
                    return RfiLocalization.RfiPriority_Low;
                case Priority.Medium:
                    return RfiLocalization.RfiPriority_Medium;
                case Priority.High:
                    return RfiLocalization.RfiPriority_High;
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
