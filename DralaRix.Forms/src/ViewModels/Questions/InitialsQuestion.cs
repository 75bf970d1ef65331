/*
 * Handles an initials answer: ValueDto converts the SignatureData in Value to its DTO, using a new
 * empty SignatureData when Value is null, and HasValue requires both FirstName and LastName to be
 * non-empty.
 */
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using DralaRix.Forms.Extensions;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class InitialsQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.Initials;

        public override object ValueDto => new InitialsFormElementValueDto() { Initials = Value == null ? new SignatureData().ToDto() : ((SignatureData)Value).ToDto() };

        public override bool HasValue() => Value is SignatureData signatureData && !signatureData.FirstName.IsNullOrEmpty() && !signatureData.LastName.IsNullOrEmpty();
    }
}
