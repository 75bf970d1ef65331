/*
 * A status choice scoped to an enterprise and project. PcoItemDto and PcoSummaryFilterDataDto use
 * it.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Lookups
{
    public class PcoLookupStatusDto : PcoLookupDto
    {
        public int EnterpriseId { get; set; }
        public long ProjectId { get; set; }
    }
}
