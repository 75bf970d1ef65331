using Field.Models;

namespace Field.Mobile.Common.Helpers
{
    public static class WorkDayCalculationsHelper
    {
        /// <summary>
        /// Turns a count of work days into calendar days, counting from the day after
        /// <paramref name="dayOfWeek"/> (0 is Sunday) and skipping the days the project does not
        /// work. A project that works no day of the week gives the count unchanged.
        /// </summary>
        public static int GetTotalDays(ProjectSettings settings, int dayOfWeek, int days)
        {
            var workDays = new[]
            {
                settings.WorkDaysHasSunday, settings.WorkDaysHasMonday, settings.WorkDaysHasTuesday,
                settings.WorkDaysHasWednesday, settings.WorkDaysHasThursday, settings.WorkDaysHasFriday,
                settings.WorkDaysHasSaturday
            };

            if (days <= 0 || System.Array.TrueForAll(workDays, works => !works))
            {
                return days;
            }

            var totalDays = 0;
            for (var counted = 0; counted < days;)
            {
                totalDays++;
                if (workDays[(dayOfWeek + totalDays) % 7])
                {
                    counted++;
                }
            }

            return totalDays;
        }
    }
}
