/*
 * Maps an IssueState bound value to its localized label for display-only bindings, and uppercases
 * it by default. Setting the ToUpper property to false keeps the resource's own casing; converting
 * back throws.
 */
using Field.Models.Enums;
using Field.Strings;
using System;
using Xamarin.Forms;

namespace Field.Mobile.IssueModule.Converters
{
    public class IssueStateToStringConverter : IValueConverter
    {
        /// <summary>
        /// Defaults to true, so a converter declared without setting it returns uppercase labels.
        /// </summary>
        public bool ToUpper { get; set; } = true;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return null;

            var state = (IssueState)value;

            string result = string.Empty;
            // Draft and Opened read shared labels from FieldLocalization, and every other listed
            // state uses IssueLocalization; a state with no case leaves result empty.
            switch (state)
            {
                case IssueState.Assigned:
                    result = IssueLocalization.Assigned;
                    break;
                case IssueState.Draft:
                    result = FieldLocalization.Draft;
                    break;
                case IssueState.Opened:
                    result = FieldLocalization.Open;
                    break;
                case IssueState.Forwarded:
                    result = IssueLocalization.Forwarded;
                    break;
                case IssueState.Responded:
                    result = IssueLocalization.Responded;
                    break;
                case IssueState.Completed:
                    result = IssueLocalization.Completed;
                    break;
                case IssueState.Closed:
                    result = IssueLocalization.Closed;
                    break;
            }

            // ToUpper() with no arguments uses the thread's current culture, not the culture
            // argument passed to Convert; an empty result stays empty.
            return ToUpper ? result.ToUpper() : result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
