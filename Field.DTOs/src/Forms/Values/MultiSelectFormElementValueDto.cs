/*
 * Holds a multi-select element's checked items as an enumerable of LookupListItemDto.
 */
using System.Collections.Generic;

namespace Field.DTOs.Forms.Values
{
    public class MultiSelectFormElementValueDto
    {
        public IEnumerable<LookupListItemDto> IsCheckedList { get; set; }
    }
}
