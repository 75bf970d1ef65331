/*
 * Handles a full-signature answer: ValueDto converts SignatureData to its DTO, using a new empty
 * SignatureData when Value is null. HasValue counts the answer only when ImageData is non-empty
 * and ignores the names.
 */
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using DralaRix.Forms.Extensions;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class SignaturePadQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.FullSignature;

        public override object ValueDto => new SignatureFormElementValueDto() { Signature = Value == null ? new SignatureData().ToDto() : ((SignatureData)Value).ToDto() };

        public override bool HasValue() => Value is SignatureData signatureData && !signatureData.ImageData.IsNullOrEmpty();
    }
}
