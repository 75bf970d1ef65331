using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// A photo's thumbnail from its two sources, in order: the local thumbnail file while it is
    /// on the device, else the server's thumbnail address. Neither gives null.
    /// </summary>
    public class ThumbnailMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var localPath = values?.Length > 0 ? values[0] as string : null;
            if (!string.IsNullOrEmpty(localPath) && File.Exists(localPath))
                return ImageSource.FromFile(localPath);

            var remote = values?.Length > 1 ? values[1] : null;
            if (remote is Uri uri)
                return ImageSource.FromUri(uri);
            return remote is string address && Uri.TryCreate(address, UriKind.Absolute, out var parsed) ? ImageSource.FromUri(parsed) : null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
