/*
 * Holds a yes/no element's value as a YesNoTypeEnumDto.
 */
namespace Field.DTOs.Forms.Values
{
    public class YesNoFormElementValueDto
    {
        public YesNoTypeEnumDto YesNo { get; set; }
    }
}
