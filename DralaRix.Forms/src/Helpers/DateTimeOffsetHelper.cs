/*
 * Extension that turns a boxed DateTimeOffset or DateTime into a nullable DateTimeOffset,
 * returning null for null and for any other type.
 */
using System;

namespace DralaRix.Forms.Helpers
{
    public static class DateTimeOffsetHelper
    {
        public static DateTimeOffset? ToNullableDateTimeOffset(this object value)
        {
            if (value == null)
            {
                return null;
            }
            else if (value is DateTimeOffset)
            {
                return (DateTimeOffset)value;
            }
            else if (value is DateTime)
            {
                DateTime dateTime = (DateTime)value;
                // The constructor takes its offset from dateTime.Kind: UTC values get a zero
                // offset, and local or unspecified values get the local offset.
                return new DateTimeOffset(dateTime);
            }

            return null;
        }
    }
}
