/*
 * Holds a signature element's value as a SignatureDto.
 */
namespace Field.DTOs.Forms.Values
{
    public class SignatureFormElementValueDto
    {
        public SignatureDto Signature { get; set; }
    }
}
