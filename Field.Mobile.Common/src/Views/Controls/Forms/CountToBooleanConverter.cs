/*
 * Converts an int count to a bool for bindings. A null count gives false, a set CountToCompare
 * tests equality (or inequality when Negated), and otherwise any positive count is true.
 */
using System;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls.Forms {
    public class CountToBooleanConverter : IValueConverter {
        public int? CountToCompare { get; set; }
        public bool Negated { get; set; } = false;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            if (value == null)
                return false;
            if (CountToCompare != null)
                return Negated ? (int)value != CountToCompare.Value : (int)value == CountToCompare.Value;
            // Negated has no effect here: for example, 0 gives false and 3 gives true.
            return (int)value > 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
