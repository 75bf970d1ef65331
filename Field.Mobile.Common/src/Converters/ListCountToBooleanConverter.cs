namespace Field.Mobile.Common.Converters
{
  using System;
  using System.Globalization;
  using System.Linq;
  using System.Collections;
  using Field.Strings;
  using Xamarin.Forms;

  /// <summary>
  /// Converts a list to a boolean
  /// true if it holds any items, false otherwise
  /// </summary>
  public class ListCountToBooleanConverter : IValueConverter
    {
        #region IValueConverter

        /// <summary>
        /// Converts an object to a bool
        /// </summary>
        /// <param name="value">The source data being passed to the target.</param>
        /// <param name="targetType">The <see cref="T:System.Type" /> of data expected by the target binding property. </param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the binding.</param>
        /// <returns>
        /// The value of the <paramref name="value" /> parameter converted to a bool.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, a sequence that does not implement IList (such as a plain IEnumerable) and an
            // empty list all give false.
            if (value == null ||
                !(value is IList number) || number.Count == 0)
            {
                return false;
            }

            // Count is read only when the binding re-evaluates. Adding items to the same list
            // instance does not re-run this unless the bound property raises a change
            // notification.
            return true;
        }

        /// <summary>
        /// Converting a bool back to a list is not supported
        /// </summary>
        /// <param name="value">The target data being passed to the source.</param>
        /// <param name="targetType">The <see cref="T:System.Type" /> of data expected by the source binding property. </param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the binding.</param>
        /// <returns>
        /// The value of the <paramref name="value" /> parameter converted from a bool.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; a two-way binding throws here.
            throw new NotSupportedException();
        }
        #endregion
    }
}
