using System;
using System.Globalization;
using Field.Mobile.Common.Models;
using Field.Models;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// The second line of a selection list row: a person's organization, or the members of a
    /// group; nothing for other items.
    /// </summary>
    public class SelectionListItemToSecondaryDisplayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case Assignment assignment:
                    return string.IsNullOrEmpty(assignment.OrgName) ? assignment.MemberPreview : assignment.OrgName;
                case Contact contact:
                    return contact.OrganizationName;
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
