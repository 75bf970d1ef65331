using System;
using System.Globalization;
using Field.Mobile.Common.Models;
using Field.Models.Enums;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// True for an assignment to a user (whose organization is shown), false for a group.
    /// </summary>
    public class AssignmentTypeToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var type = value is Assignment assignment ? assignment.AssignmentType : value as AssignmentType?;
            return type == AssignmentType.User;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
