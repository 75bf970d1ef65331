namespace Field.Mobile.Common.Converters
{
    using System;
    using System.Globalization;
    using Field.Models;
    using Field.Models.Enums;
    using Xamarin.Forms;

    /// <summary>
    /// Shows a saved date filter as one line, its kind as DateFilterTypeToStringConverter names it
    /// followed by its dates: "On 5/17/2024", "Between 5/1/2024 and 5/17/2024", "Before ...",
    /// "After ..."; a missing filter or one of no kind reads "All".
    /// </summary>
    public class DateFilterToDisplayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var kind = (string)new DateFilterTypeToStringConverter().Convert((value as DateFilter)?.FilterType, typeof(string), null, culture);
            if (!(value is DateFilter filter) || filter.FilterType == DateFilterType.None)
            {
                return kind;
            }

            var from = filter.FromDate.LocalDateTime.ToString("d", culture);
            return filter.FilterType == DateFilterType.Range && filter.ToDate.HasValue
                ? $"{kind} {from} and {filter.ToDate.Value.LocalDateTime.ToString("d", culture)}"
                : $"{kind} {from}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
