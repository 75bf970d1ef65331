/*
 * A PCO type choice scoped to an enterprise and project, listed in PcoSummaryFilterDataDto.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Lookups
{
    public class PcoLookupTypeDto : PcoLookupDto
    {
        public int EnterpriseId { get; set; }
        public long ProjectId { get; set; }
    }
}
