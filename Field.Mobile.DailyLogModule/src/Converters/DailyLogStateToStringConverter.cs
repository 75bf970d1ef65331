/*
 * Maps a daily log state to an all-caps status label and folds several states into the same label
 * the user sees.
 */
using System;
using System.Globalization;
using Field.Models;
using Xamarin.Forms;
using Field.Strings;

namespace Field.Mobile.DailyLogModule.Converters
{
	public class DailyLogStateToStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
			// A null binding gives null, not an empty string.
			if(value == null)
				return null;

            DailyLogState logState = (DailyLogState)value;

            switch (logState)
            {
                case DailyLogState.Created:
                    return DailyLogLocalization.DailyLogState_NotStarted_AllCaps;
                case DailyLogState.Opened:
                    return DailyLogLocalization.DailyLogState_InProgress_AllCaps;
                // Submitted and Approved fall through to the same Completed label.
                case DailyLogState.Submitted:
                case DailyLogState.Approved:
                    return DailyLogLocalization.DailyLogState_Completed_AllCaps;
                case DailyLogState.HasNoWork:
                    return DailyLogLocalization.DailyLogState_NoWorkDone_AllCaps;
                default:
                    // Any state without a case shows its enum name upper-cased by the current
                    // culture's rules, not a localized string.
                    var stringStatus = logState.ToString();
                    return stringStatus.ToUpper();
            }
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
