using System;
using System.Globalization;
using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// A workflow state (an RFI's) as the text shown for it: the localized name where the RFI
    /// strings have one, otherwise the state's name as words. Upper case unless ToUpper is false.
    /// </summary>
    public class WorkflowStateToStringConverter : IValueConverter
    {
        public bool ToUpper { get; set; } = true;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            var name = value.ToString();
            var text = RfiLocalization.ResourceManager.GetString(name, culture) ?? StringActionNameToStringStateConverter.ToWords(name);
            return ToUpper ? text.ToUpper(culture ?? CultureInfo.CurrentCulture) : text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
