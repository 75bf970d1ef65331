/*
 * Turns a bound flag into the selection mode of a Syncfusion SfListView, so one flag can switch a
 * list between the two modes set on the converter; ConvertBack throws, so binding runs one way.
 */
using System;
using System.Globalization;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using SelectionMode = Syncfusion.ListView.XForms.SelectionMode;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// True gives TrueSelectionMode, anything else FalseSelectionMode (for SfListView).
    /// </summary>
    public class BooleanToSyncFusionSelectionModeConverter : IValueConverter
    {
        public SelectionMode TrueSelectionMode { get; set; }

        public SelectionMode FalseSelectionMode { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value other than a boxed true, null and non-bool values included, yields
            // FalseSelectionMode.
            return value is bool flag && flag ? TrueSelectionMode : FalseSelectionMode;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
