/*
 * Holds a single-select element's chosen LookupListItemDto as RadioSelection.
 */
namespace Field.DTOs.Forms.Values
{
    public class SingleSelectFormElementValueDto
    {
        public LookupListItemDto RadioSelection { get; set; }
    }
}
