/*
 * Maps a numeric object type id to a localized label for a folder or a document by comparing it
 * with the DocControlObjectType values cast to int; ConvertBack throws.
 */
using System;
using System.Globalization;
using Field.Models;
using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// A folder content item's object type id as the localized name of its kind.
    /// </summary>
    public class DocControlObjectTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that does not unbox to an int becomes null through the as cast and, like any
            // id other than the two listed, returns null.
            switch (value as int?)
            {
                case (int)DocControlObjectType.FOLDERS:
                    return DocLocalization.PropertiesTypeFolder;
                case (int)DocControlObjectType.DOCUMENTS:
                    return DocLocalization.PropertiesTypeDocument;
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
