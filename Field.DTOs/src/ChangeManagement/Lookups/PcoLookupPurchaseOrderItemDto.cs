/*
 * A purchase order line choice that holds the Guids of its phase cost type and its purchase order,
 * scoped to an enterprise and project.
 */
using System;

namespace Field.DTOs.ChangeManagement.Lookups
{
    public class PcoLookupPurchaseOrderItemDto : PcoLookupDto
    {
        public int EnterpriseId { get; set; }
        public long ProjectId { get; set; }
        public Guid PhaseCostTypeId { get; set; }
        public Guid PurchaseOrderId { get; set; }
    }
}
