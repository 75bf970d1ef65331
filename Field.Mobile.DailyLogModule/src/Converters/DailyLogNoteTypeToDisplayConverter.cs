/*
 * Maps a DailyLogNoteType to localized display text for one-way bindings; ConvertBack throws.
 */
using System;
using System.Globalization;
using Field.Models.Enums;
using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.Converters
{
    /// <summary>
    /// Shows a note type by its localized name.
    /// </summary>
    public class DailyLogNoteTypeToDisplayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, or any value that is not a DailyLogNoteType, shows as an empty string.
            if (!(value is DailyLogNoteType noteType))
                return string.Empty;

            switch (noteType)
            {
                case DailyLogNoteType.SafetyObservation:
                    return DailyLogLocalization.SafetyObservation;
                case DailyLogNoteType.QualityObservation:
                    return DailyLogLocalization.QualityObservation;
                // Every other note type, including any value outside the two named cases, shows as
                // NoteIssueConcern.
                default:
                    return DailyLogLocalization.NoteIssueConcern;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
