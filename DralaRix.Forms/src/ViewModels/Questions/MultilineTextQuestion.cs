/*
 * Handles a multiline text answer: ValueDto passes the string Value through unchanged, and
 * IsValidValue checks it against ValidationRegex via ValidationHelper. A non-string Value reaches
 * the check as null.
 */
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using DralaRix.Forms.Helpers;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class MultilineTextQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.MultilineText;

        public override object ValueDto => new MultiLineTextFormElementValueDto() { MultilineText = (string)Value };

        public override bool IsValidValue() => ValidationHelper.ValidateRegex(ValidationRegex, Value as string);
    }
}
