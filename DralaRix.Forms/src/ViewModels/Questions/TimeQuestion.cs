/*
 * Handles a time answer: ValueDto unboxes Value as a nullable TimeSpan and sends its default
 * string form, such as "08:30:00", or null.
 */
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using System;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class TimeQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.Time;

        public override object ValueDto => new TimeFormElementValueDto() { Time = ((TimeSpan?)Value)?.ToString() };
    }
}
