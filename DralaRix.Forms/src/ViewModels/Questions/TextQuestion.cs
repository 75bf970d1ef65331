/*
 * Handles a single-line text answer: ValueDto sends the string Value as-is, and IsValidValue
 * checks it against ValidationRegex. A non-string Value is checked as null.
 */
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using DralaRix.Forms.Helpers;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class TextQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.SingleLineText;

        public override object ValueDto => new SingleLineTextFormElementValueDto() { SingleLineText = (string)Value };

        public override bool IsValidValue() => ValidationHelper.ValidateRegex(ValidationRegex, Value as string);
    }
}
