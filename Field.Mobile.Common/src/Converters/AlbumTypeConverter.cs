using System;
using System.Globalization;
using Field.Mobile.Common.Helpers;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// An album's type as its icon: a lock for a private album, people for a public one, none
    /// otherwise. Read by name, so either album type enum serves.
    /// </summary>
    public class AlbumTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value?.ToString())
            {
                case "Private":
                    return SVGResourcePaths.Lock;
                case "Public":
                    return SVGResourcePaths.Users;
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
