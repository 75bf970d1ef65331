/*
 * Handles a pass/fail answer: ValueDto unboxes Value as PassFailTypeEnumDto and defaults to None
 * when Value is null. HasValue treats null, unparsable or None values as unanswered.
 */
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using System;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class PassFailQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.PassFail;

        public override object ValueDto => new PassFailFormElementValueDto() { PassFail = Value == null ? PassFailTypeEnumDto.None : (PassFailTypeEnumDto)Value };

        public override bool HasValue()
        {
            // Parsing Value.ToString() instead of casting also accepts a member name or a number,
            // and a numeric string that names no member still parses.
            if (Value != null && Enum.TryParse(Value.ToString(), out PassFailTypeEnumDto result))
            {
                // None counts as unanswered even though it parses.
                return result != PassFailTypeEnumDto.None;
            };

            return false;
        }
    }
}
