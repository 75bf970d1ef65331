using System;
using System.Collections.Generic;

namespace Field.Mobile.Common.Helpers
{
    /// <summary>
    /// Orders optional dates earliest first, with a missing date after every real one, so items
    /// without a due date come last in a due-date order.
    /// </summary>
    public class DateTimeOffsetNullableComparer : IComparer<DateTimeOffset?>
    {
        public int Compare(DateTimeOffset? x, DateTimeOffset? y)
        {
            if (!x.HasValue || !y.HasValue)
                return x.HasValue ? -1 : (y.HasValue ? 1 : 0);

            return x.Value.CompareTo(y.Value);
        }
    }
}
