/*
 * Holds an initials element's value as a SignatureDto.
 */
namespace Field.DTOs.Forms.Values
{
    public class InitialsFormElementValueDto
    {
        public SignatureDto Initials { get; set; }
    }
}
