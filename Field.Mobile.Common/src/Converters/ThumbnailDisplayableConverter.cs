using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// Whether a photo's thumbnail can be shown, from its local thumbnail path and whether it is
    /// still pending send: a photo not yet sent has nothing on the server, so only its local
    /// thumbnail can show it.
    /// </summary>
    public class ThumbnailDisplayableConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var localPath = values?.Length > 0 ? values[0] as string : null;
            var isPendingSend = values?.Length > 1 && values[1] is bool pending && pending;
            return !isPendingSend || !string.IsNullOrEmpty(localPath);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
