/*
 * Formats a DateTimeOffset binding value as display text: date only, time only, or date and time,
 * chosen by the converter parameter. The result is upper-cased unless ToUpper is off. The year
 * check reads the current year from TimeProvider.Current, so it follows whatever clock is
 * installed there. Any value that is not a DateTimeOffset, and the None option, both return
 * Placeholder.
 */
using System;
using DralaRix.Forms.Helpers;
using Xamarin.Forms;

namespace DralaRix.Forms.Converters
{
    public class DateTimeConverter : IValueConverter
    {
        public bool ToUpper { get; set; } = true;

        public string Placeholder { get; set; } = string.Empty;

        public enum Option
        {
            None,
            Date,
            Time,
            DTG,
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Option displayOption;
            if (parameter == null)
            {
                displayOption = Option.DTG;
            }
            else
            {
                // The parse result is ignored, so an unrecognised parameter leaves displayOption
                // at its default, None, and Placeholder is returned. Matching ignores case, so
                // "date" selects Date.
                Enum.TryParse(parameter.ToString(), true, out displayOption);
            }

            if (!(value is DateTimeOffset) || displayOption.Equals(Option.None))
            {
                return Placeholder;
            }

            string dateTimeText = string.Empty;
            DateTimeOffset valueDateTime = (DateTimeOffset)value;
            switch (displayOption)
            {
                case Option.Date:
                    dateTimeText = ConvertToTeamDate(valueDateTime);
                    break;
                case Option.Time:
                    {
                        // The DateTime property drops the offset, and SpecifyKind labels the bare
                        // clock reading as UTC. A value of 14:00 +02:00 is therefore treated as
                        // 14:00 UTC before LocalDateTime converts it. Date output skips this step.
                        var localVersion = new DateTimeOffset(DateTime.SpecifyKind(valueDateTime.DateTime, DateTimeKind.Utc)).LocalDateTime;
                        // The local DateTime converts implicitly to a DateTimeOffset that carries
                        // the local offset.
                        dateTimeText = ConvertToTeamTime(localVersion);
                        break;
                    }
                case Option.DTG:
                    {
                        var localVersion = new DateTimeOffset(DateTime.SpecifyKind(valueDateTime.DateTime, DateTimeKind.Utc)).LocalDateTime;
                        dateTimeText = ConvertToTeamDateTime(localVersion);
                        break;
                    }
            }

            return ToUpper ? dateTimeText.ToUpper() : dateTimeText;
        }

        private string ConvertToTeamDateTime(DateTimeOffset dateTime)
        {
            string dateText = ConvertToTeamDate(dateTime);
            string timeText = ConvertToTeamTime(dateTime);

            // Under an English culture, the time part reads like "2:07 PM", and the joining word
            // "at" is also upper-cased when ToUpper is on.
            return $"{dateText} at {timeText}";
        }

        private string ConvertToTeamTime(DateTimeOffset dateTime)
        {
            string timeFormat = "h:mm tt";

            return dateTime.ToString(timeFormat);
        }

        private string ConvertToTeamDate(DateTimeOffset dateTime)
        {
            string teamDate = string.Empty;

            // The year is shown only when it differs from the current year, so "MMM d" applies to
            // dates in the current year.
            string dateFormat = (dateTime.Year == TimeProvider.Current.Now.Year) ? "MMM d" : "MMM d, yyyy";

            teamDate = dateTime.ToString(dateFormat);

            return teamDate;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
