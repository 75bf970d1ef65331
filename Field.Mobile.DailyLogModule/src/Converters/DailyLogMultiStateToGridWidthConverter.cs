/*
 * Maps a daily log state to a grid length. When the state is one of up to three configured states
 * the result is Star, and otherwise it is Auto, so a column fills the spare space only in the
 * chosen states.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Field.Models;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.Converters
{
    /// <summary>
    /// Set up from markup by naming states as strings; none of them is required.
    /// </summary>
    public class DailyLogMultiStateToGridWidthConverter : IValueConverter
    {        
        /// <summary>
        /// The main daily log state to return true on.
        /// </summary>
        public string PrimaryTrueState { get; set; }

        /// <summary>
        /// The secondary daily log state to retun true on.
        /// </summary>
        public string SecondaryTrueState { get; set; }
        
        /// <summary>
        /// The third daily log state to retun true on.
        /// </summary>
        public string TertiaryTrueState { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var validStates = new List<DailyLogState>();
            // The value must be a boxed DailyLogState; a null value cannot be unboxed and throws.
            var dailyLogState = (DailyLogState)value;
            
            // A name that is null or not a member of DailyLogState fails TryParse and is skipped,
            // so an unset property adds nothing.
            var primaryStateParsed = Enum.TryParse(PrimaryTrueState, out DailyLogState primaryState);
            if (primaryStateParsed)
            {
                validStates.Add(primaryState);
            }
            
            var secondaryStateParsed = Enum.TryParse(SecondaryTrueState, out DailyLogState secondaryState);
            if (secondaryStateParsed)
            {
                validStates.Add(secondaryState);
            }
            
            var tertiaryStateParsed = Enum.TryParse(TertiaryTrueState, out DailyLogState tertiaryState);
            if (tertiaryStateParsed)
            {
                validStates.Add(tertiaryState);
            }

            // With no valid state configured the list is empty, and every state gets Auto.
            if (validStates.Contains(dailyLogState))
            {
                return GridLength.Star;
            }

            return GridLength.Auto;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
