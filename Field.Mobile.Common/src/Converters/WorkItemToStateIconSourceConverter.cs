using System;
using System.Globalization;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extenstions;
using Field.Mobile.Common.Helpers;
using Field.Models;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// The icon beside a work item's state: a check when it is closed, a warning when it is past
    /// due, none otherwise.
    /// </summary>
    public class WorkItemToStateIconSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is WorkItem workItem))
                return null;
            if (workItem.Closed)
                return SVGResourcePaths.DoneOutline;
            return workItem.DueDate.EvaluateDueState() == DueState.PastDue ? SVGResourcePaths.WarningOutline : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
