/*
 * Carries the fields for creating a cost line: rate, hour and quantity figures, an estimate, and
 * optional links to a phase cost type, purchase order, subcontract, unit of measure and vendor.
 * Every field is nullable, so a caller sends only what applies.
 */
using System;

namespace Field.DTOs.ChangeManagement
{
    public class PcoCostCreateDto
    {
        public decimal? CostPerHour { get; set; }
        public decimal? CostPerUnit { get; set; }
        public decimal? Estimate { get; set; }
        public decimal? Hours { get; set; }
        public decimal? HoursPerUnit { get; set; }
        /// <summary>
        /// Id is nullable here, unlike in the delete and update DTOs, so a create request may leave
        /// it out.
        /// </summary>
        public Guid? Id { get; set; }
        public Guid? PhaseCostTypeId { get; set; }
        public decimal? PurchaseOrderAmount { get; set; }
        public Guid? PurchaseOrderId { get; set; }
        public Guid? PurchaseOrderItemId { get; set; }
        public decimal? Quantity { get; set; }
        public decimal? SubcontractAmount { get; set; }
        public Guid? SubcontractId { get; set; }
        public Guid? SubcontractItemId { get; set; }
        public Guid? UnitOfMeasureId { get; set; }
        public Guid? VendorId { get; set; }
    }
}
