/*
 * A cost type choice with its type text and phase code, scoped to an enterprise and project.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Lookups
{
    public class PcoLookupCostTypeDto : PcoLookupDto
    {
        [MaxLength(int.MaxValue)]
        public string Type { get; set; }
        public int EnterpriseId { get; set; }
        public long ProjectId { get; set; }
        public string PhaseCode { get; set; }
    }
}
