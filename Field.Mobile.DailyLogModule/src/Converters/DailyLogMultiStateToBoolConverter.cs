using System;
using System.Globalization;
using System.Collections.Generic;
using Field.Models;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.Converters
{
    /// <summary>
    /// Returns <c>true</c> if daily log state matches on of the given states or <c>false</c> if it does not.
    /// </summary>
    public class DailyLogMultiStateToBoolConverter : IValueConverter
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

        /// <summary>
        /// Determines if you want to return the opposite of Primary and Secondary States.
        /// </summary>
        public bool IsNegated { get; set; }

        /// <summary>
        /// Up to three state names are parsed on every call; names that do not parse are skipped.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var validStates = new List<DailyLogState>();
            // The value must be a boxed DailyLogState; null or another type throws.
            var dailyLogState = (DailyLogState)value;
            
            // Enum.TryParse is case-sensitive here and also accepts numeric text such as "2".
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

            // With no state parsed the list is empty, so the result is IsNegated.
            if (validStates.Contains(dailyLogState))
            {
                return !IsNegated;
            }

            // IsNegated applies to all three states, not only the primary and secondary ones.
            return IsNegated;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
