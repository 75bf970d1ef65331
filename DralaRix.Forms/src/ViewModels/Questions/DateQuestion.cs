/*
 * Builds the date response DTO and compares date answers by calendar day, not time.
 */
using System;
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using DralaRix.Forms.Helpers;
using Xamarin.Forms;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class DateQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.Date;

        public override object ValueDto => new DateFormElementValueDto()
        {
            Date = Value.ToNullableDateTimeOffset()
        };

        /// <summary>
        /// Two nulls match; otherwise both must be DateTime on the same day, so 09:00 and 17:30
        /// that day are equal.
        /// </summary>
        public override bool ValueIsEqual(Object other)
        {
            if (Value == null && other == null) return true;
            return Value is DateTime x && other is DateTime y &&
                                      x.Date.Equals(y.Date);
        }
    }
}
