/*
 * Gives the name of the property that holds an item's display text: "OrganizationName" for an
 * Organization and "Name" for anything else, null included.
 */
using System;
using System.Globalization;
using Field.Models;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.Converters
{
    public class OrganizationOrContactToDisplayTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Organization ? nameof(Organization.OrganizationName) : nameof(Contact.Name);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
