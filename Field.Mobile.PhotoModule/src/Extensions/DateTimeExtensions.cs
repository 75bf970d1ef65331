/*
 * Computes calendar boundaries from a date, with weeks that run Monday to Sunday. The month
 * helpers keep the year and month and drop the time of day.
 */
using System;

namespace Field.Mobile.PhotoModule.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Example: Sunday gives 0 - 1 = -1, which becomes 6, so the result steps back six days to
        /// Monday. .Date strips the time.
        /// </summary>
        public static DateTime FirstDayOfWeek(this DateTime dt)
        {
            int diff = (int)dt.DayOfWeek - (int)DayOfWeek.Monday;

            if (diff < 0)
            {
                diff += 7;
            }

            return dt.AddDays(-1 * diff).Date;
        }

        /// <summary>
        /// This is Sunday at midnight, not the end of that day.
        /// </summary>
        public static DateTime LastDayOfWeek(this DateTime dt) => FirstDayOfWeek(dt).AddDays(6);

        public static DateTime FirstDayOfMonth(this DateTime dt) => new DateTime(dt.Year, dt.Month, 1);

        /// <summary>
        /// Example: any date in February 2024 gives 1 March 2024 minus one day, which is 29
        /// February.
        /// </summary>
        public static DateTime LastDayOfMonth(this DateTime dt) => FirstDayOfMonth(dt).AddMonths(1).AddDays(-1);

        public static DateTime FirstDayOfNextMonth(this DateTime dt) => FirstDayOfMonth(dt).AddMonths(1);
    }
}
