/*
 * Holds a weekly reminder schedule: one flag per weekday plus an optional time of day.
 * IsSetToRepeat and ToggleSelection map a DayOfWeek to its flag, and AnyDaySet tells whether at
 * least one flag is on. The copy constructor gives an independent copy whose days can later be
 * compared with the original through DaysAreEqual.
 */
using System;
using PropertyChanged;

namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// The days of the week a reminder repeats on and its time of day; no time means no reminder.
    /// Stored as JSON in the settings.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class RepeatNotificationDays
    {
        /// <summary>
        /// A schedule made this way has every day off and a null Time.
        /// </summary>
        public RepeatNotificationDays()
        {
        }

        /// <summary>
        /// Copies the time and all seven day flags. Passing null for other throws on the first
        /// read.
        /// </summary>
        public RepeatNotificationDays(RepeatNotificationDays other)
        {
            Time = other.Time;
            RepeatMonday = other.RepeatMonday;
            RepeatTuesday = other.RepeatTuesday;
            RepeatWednesday = other.RepeatWednesday;
            RepeatThursday = other.RepeatThursday;
            RepeatFriday = other.RepeatFriday;
            RepeatSaturday = other.RepeatSaturday;
            RepeatSunday = other.RepeatSunday;
        }

        public TimeSpan? Time { get; set; }
        public bool RepeatMonday { get; set; }
        public bool RepeatTuesday { get; set; }
        public bool RepeatWednesday { get; set; }
        public bool RepeatThursday { get; set; }
        public bool RepeatFriday { get; set; }
        public bool RepeatSaturday { get; set; }
        public bool RepeatSunday { get; set; }

        /// <summary>
        /// Sunday is the default branch, so any value outside Monday to Saturday, including an
        /// undefined cast such as (DayOfWeek)9, reads the Sunday flag.
        /// </summary>
        public bool IsSetToRepeat(DayOfWeek day)
        {
            switch (day)
            {
                case DayOfWeek.Monday: return RepeatMonday;
                case DayOfWeek.Tuesday: return RepeatTuesday;
                case DayOfWeek.Wednesday: return RepeatWednesday;
                case DayOfWeek.Thursday: return RepeatThursday;
                case DayOfWeek.Friday: return RepeatFriday;
                case DayOfWeek.Saturday: return RepeatSaturday;
                default: return RepeatSunday;
            }
        }

        /// <summary>
        /// Flips one flag per call, so two calls for the same day restore it. As in IsSetToRepeat,
        /// any value not listed falls through to Sunday.
        /// </summary>
        public void ToggleSelection(DayOfWeek day)
        {
            switch (day)
            {
                case DayOfWeek.Monday: RepeatMonday = !RepeatMonday; break;
                case DayOfWeek.Tuesday: RepeatTuesday = !RepeatTuesday; break;
                case DayOfWeek.Wednesday: RepeatWednesday = !RepeatWednesday; break;
                case DayOfWeek.Thursday: RepeatThursday = !RepeatThursday; break;
                case DayOfWeek.Friday: RepeatFriday = !RepeatFriday; break;
                case DayOfWeek.Saturday: RepeatSaturday = !RepeatSaturday; break;
                default: RepeatSunday = !RepeatSunday; break;
            }
        }

        /// <summary>
        /// Returns false when all seven flags are off, whatever Time holds.
        /// </summary>
        public bool AnyDaySet()
        {
            return RepeatMonday || RepeatTuesday || RepeatWednesday || RepeatThursday || RepeatFriday ||
                   RepeatSaturday || RepeatSunday;
        }

        /// <summary>
        /// Compares the days only, not the time.
        /// </summary>
        public bool DaysAreEqual(RepeatNotificationDays other)
        {
            // A null other gives false rather than an exception. Two schedules that differ only in
            // Time compare equal.
            return other != null && RepeatMonday == other.RepeatMonday && RepeatTuesday == other.RepeatTuesday &&
                   RepeatWednesday == other.RepeatWednesday && RepeatThursday == other.RepeatThursday &&
                   RepeatFriday == other.RepeatFriday && RepeatSaturday == other.RepeatSaturday &&
                   RepeatSunday == other.RepeatSunday;
        }
    }
}
