/*
 * A list of summary rows with a TotalRows count stored separately from Items.Count.
 */
using System.Collections.Generic;

namespace Field.DTOs.ChangeManagement
{
    public class PcoSummaryDto
    {
        public List<PcoSummaryEntryDto> Items { get; set; }
        public long TotalRows { get; set; }
    }
}
