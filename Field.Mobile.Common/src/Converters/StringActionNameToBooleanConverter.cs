using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// Whether a history entry's action label or mark is shown. With an action name as the
    /// parameter ("Modified"), true only for entries of that action; with "Full" or none, true
    /// for any entry that names an action.
    /// </summary>
    public class StringActionNameToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var actionName = value as string;
            if (parameter is string wanted && wanted != "Full")
                return actionName == wanted;

            return !string.IsNullOrEmpty(actionName);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
