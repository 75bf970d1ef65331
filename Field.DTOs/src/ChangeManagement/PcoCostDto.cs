/*
 * Describes a cost line as it is read back. The numeric figures are paired with lookup objects for
 * the cost type, phase, purchase order and item, subcontract and item, unit of measure and vendor,
 * where the create and update DTOs send only Guid ids.
 */
using Field.DTOs.ChangeManagement.Lookups;
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement
{
    public class PcoCostDto
    {
        public decimal? CostPerHour { get; set; }
        public decimal? CostPerUnit { get; set; }
        public PcoLookupCostTypeDto CostType { get; set; }
        /// <summary>
        /// Unlike CostType, which is a lookup object, CostTypeType is a plain string with no
        /// practical length limit.
        /// </summary>
        [MaxLength(int.MaxValue)] public string CostTypeType { get; set; }
        public decimal? Estimate { get; set; }
        public decimal? Hours { get; set; }
        public decimal? HoursPerUnit { get; set; }
        public Guid Id { get; set; }
        public PcoLookupPhaseDto Phase { get; set; }
        public PcoLookupPurchaseOrderDto PurchaseOrder { get; set; }
        public decimal? PurchaseOrderAmount { get; set; }
        public PcoLookupPurchaseOrderItemDto PurchaseOrderItem { get; set; }
        public decimal? Quantity { get; set; }
        public PcoLookupSubcontractDto Subcontract { get; set; }
        public decimal? SubcontractAmount { get; set; }
        public PcoLookupSubcontractDto SubcontractItem { get; set; }
        public PcoLookupUnitOfMeasureDto UnitOfMeasure { get; set; }
        public PcoLookupVendorDto Vendor { get; set; }

        /// <summary>
        /// Total is marked Obsolete, so any compiled reference to it produces a warning.
        /// </summary>
        [Obsolete("Can be removed once Min App Version is 2.30")]
        public decimal? Total { get; set; }
    }
}
