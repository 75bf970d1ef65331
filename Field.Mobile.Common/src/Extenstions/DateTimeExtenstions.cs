using System;
using Field.Mobile.Common.Enums;

namespace Field.Mobile.Common.Extenstions
{
    public static class DateTimeExtenstions
    {
        public static DueState EvaluateDueState(this DateTimeOffset? dueDate)
        {
            return dueDate.HasValue ? dueDate.Value.EvaluateDueState() : DueState.None;
        }

        /// <summary>
        /// Compares calendar days, not hours. The clock is read in the due date's own offset, so
        /// both days are taken in the same time zone.
        /// </summary>
        public static DueState EvaluateDueState(this DateTimeOffset dueDate)
        {
            var today = DateTimeOffset.UtcNow.ToOffset(dueDate.Offset).DateTime;

            var result = DateTime.Compare(today.Date, dueDate.Date);

            //Today is after the due date - past due!
            if (result > 0)
            {
                return DueState.PastDue;
            }

            //Today is the same day as the due date - due!
            if (result == 0)
            {
                return DueState.Due;
            }

            if (result < 0)
            {
                // Due on day 10: today on day 8 or day 9 gives ComingDue, and day 7 gives None.
                var comingDue = DateTime.Compare(today.AddDays(2), dueDate.Date);
                //We're within 48 hours of the due date coming up - coming due!
                if (comingDue == 0 || comingDue > 0)
                {
                    return DueState.ComingDue;
                }
            }

            return DueState.None;
        }
    }
}
