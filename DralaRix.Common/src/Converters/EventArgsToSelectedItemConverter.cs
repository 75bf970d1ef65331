using System;
using System.Globalization;
using Xamarin.Forms;

namespace DralaRix.Common.Converters
{
    /// <summary>
    /// Gives the item that a list's ItemSelected event selected, so that an
    /// EventToCommandBehavior hands the command the item instead of the event's arguments.
    /// Other values pass through unchanged.
    /// </summary>
    public class EventArgsToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is SelectedItemChangedEventArgs eventArgs ? eventArgs.SelectedItem : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
