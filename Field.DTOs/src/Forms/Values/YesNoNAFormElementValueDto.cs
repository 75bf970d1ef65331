/*
 * Holds the YesNoNA value, reusing the YesNoTypeEnumDto type of the yes/no element.
 */
namespace Field.DTOs.Forms.Values
{
    public class YesNoNAFormElementValueDto
    {
        public YesNoTypeEnumDto YesNoNA { get; set; }
    }
}
