/*
 * A purchase order choice tied to a vendor Guid and scoped to an enterprise and project.
 */
using System;

namespace Field.DTOs.ChangeManagement.Lookups
{
    public class PcoLookupPurchaseOrderDto : PcoLookupDto
    {
        public int EnterpriseId { get; set; }
        public long ProjectId { get; set; }
        public Guid VendorId { get; set; }
    }
}
