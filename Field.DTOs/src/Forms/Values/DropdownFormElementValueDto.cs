/*
 * Holds a dropdown element's chosen item as a LookupListItemDto.
 */
namespace Field.DTOs.Forms.Values
{
    public class DropdownFormElementValueDto
    {
        public LookupListItemDto DropdownSelection { get; set; }
    }
}
