/*
 * Requests a change to a cost line identified by the plain Guid Id. Each other field has the same
 * name as in PcoCostCreateDto, but is typed as a DecimalValue or GuidValue wrapper instead of a
 * nullable primitive.
 */
using System;

namespace Field.DTOs.ChangeManagement
{
    public class PcoCostUpdateDto
    {
        public DecimalValue CostPerHour { get; set; }
        public DecimalValue CostPerUnit { get; set; }
        public DecimalValue Estimate { get; set; }
        public DecimalValue Hours { get; set; }
        public DecimalValue HoursPerUnit { get; set; }
        /// <summary>
        /// Id is a non-nullable Guid, which makes it the one field here that cannot be null.
        /// </summary>
        public Guid Id { get; set; }
        public GuidValue PhaseCostTypeId { get; set; }
        public DecimalValue PurchaseOrderAmount { get; set; }
        public GuidValue PurchaseOrderId { get; set; }
        public GuidValue PurchaseOrderItemId { get; set; }
        public DecimalValue Quantity { get; set; }
        public DecimalValue SubcontractAmount { get; set; }
        public GuidValue SubcontractId { get; set; }
        public GuidValue SubcontractItemId { get; set; }
        public GuidValue UnitOfMeasureId { get; set; }
        public GuidValue VendorId { get; set; }
    }
}
