using System;
using System.Globalization;
using Field.Models.Enums;
using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// A folder's type id as the localized name of its visibility, public or private, whether the
    /// folder is active or not.
    /// </summary>
    public class VisibilityObjectTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch ((FolderType?)(value as int?))
            {
                case FolderType.Public:
                case FolderType.InactivePublic:
                    return DocLocalization.PropertiesVisibilityPublic;
                case FolderType.Private:
                case FolderType.InactivePrivate:
                    return DocLocalization.PropertiesVisibilityPrivate;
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
