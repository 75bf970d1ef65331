using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// Shows an amount as money the way the change order screens write it: "$", then the amount
    /// rounded to PCOConstants.DecimalPlaces with two decimals, e.g. 1234.5 gives "$1234.50". A
    /// missing amount shows as empty.
    /// </summary>
    public class DecimalToMoneyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            var amount = System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            return "$" + Math.Round(amount, Constants.PCOConstants.DecimalPlaces).ToString("0.00");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
