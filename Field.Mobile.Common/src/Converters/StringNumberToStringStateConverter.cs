using System;
using System.Globalization;
using Xamarin.Forms;

namespace Field.Mobile.Common.Converters
{
    /// <summary>
    /// The state a history entry names, as the member name the history page parsed from the
    /// stored number ("InReview", "AnswerMarked"), shown as words ("In Review", "Answer Marked").
    /// A number that matched no state stays as its digits; null or empty gives an empty string.
    /// </summary>
    public class StringNumberToStringStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return StringActionNameToStringStateConverter.ToWords(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
