using System;
using System.Globalization;
using Field.Mobile.Common.Helpers;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// The expander icon of a list group header: an expanded group (true) shows the expand-more
    /// chevron, a collapsed one the right chevron.
    /// </summary>
    public class BooleanToGroupExpanderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isExpanded && isExpanded ? SVGResourcePaths.ExpandMore : SVGResourcePaths.ChevronRight;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
