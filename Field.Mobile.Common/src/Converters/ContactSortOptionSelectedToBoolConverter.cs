/*
 * Lets one bound current sort option drive several indicators, each through its own converter
 * instance whose SortOption names the option it stands for; ConvertBack throws.
 */
using System;
using System.Globalization;
using Field.Mobile.Common.Enums;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// True when the bound sort option is this converter's SortOption.
    /// </summary>
    public class ContactSortOptionSelectedToBoolConverter : IValueConverter
    {
        public ContactSortOption SortOption { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or a value of another type gives false, even when SortOption is left at its
            // default.
            return value is ContactSortOption option && option == SortOption;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
