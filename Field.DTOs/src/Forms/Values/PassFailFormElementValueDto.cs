/*
 * Holds a pass/fail element's value as a PassFailTypeEnumDto.
 */
namespace Field.DTOs.Forms.Values
{
    public class PassFailFormElementValueDto
    {
        public PassFailTypeEnumDto PassFail { get; set; }
    }
}
