/*
 * Returns a batch of history entries with a nullable integer continuation token beside them.
 */
using System.Collections.Generic;

namespace Field.DTOs.ChangeManagement.History
{
    public class PcoHistoryDto
    {
        public List<PcoHistoryEntryDto> HistoryLog { get; set; }
        public int? ContinuationToken { get; set; }
    }
}
