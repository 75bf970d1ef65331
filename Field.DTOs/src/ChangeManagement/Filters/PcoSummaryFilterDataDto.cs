/*
 * Supplies the status and type choices for filtering PCO summary rows as lookup objects rather
 * than plain strings.
 */
using Field.DTOs.ChangeManagement.Lookups;
using System.Collections.Generic;

namespace Field.DTOs.ChangeManagement.Filters
{
    public class PcoSummaryFilterDataDto
    {
        public List<PcoLookupStatusDto> StatusCodes { get; set; }
        public List<PcoLookupTypeDto> Types { get; set; }
    }
}
