/*
 * A subcontract line choice that holds the Guids of its phase cost type and its subcontract,
 * scoped to an enterprise and project.
 */
using System;

namespace Field.DTOs.ChangeManagement.Lookups
{
    public class PcoLookupSubcontractItemDto : PcoLookupDto
    {
        public int EnterpriseId { get; set; }
        public long ProjectId { get; set; }
        public Guid PhaseCostTypeId { get; set; }
        public Guid SubcontractId { get; set; }
    }
}
