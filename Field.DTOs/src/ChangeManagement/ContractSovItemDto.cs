/*
 * One schedule-of-values line with original and current amounts and units next to the
 * billed-to-date amount. No field here is derived from another, so whoever fills it must keep
 * amounts, units and unit cost consistent.
 */
using Field.DTOs.ChangeManagement.Lookups;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement
{
    public class ContractSovItemDto
    {
        public decimal BilledToDateAmount { get; set; }
        public decimal CurrentAmount { get; set; }
        public decimal CurrentUnitCost { get; set; }
        public decimal CurrentUnits { get; set; }
        [MaxLength(255)]
        public string Department { get; set; }
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        [MaxLength(int.MaxValue)]
        public string Number { get; set; }
        public decimal OriginalAmount { get; set; }
        public decimal OriginalUnits { get; set; }
        [MaxLength(255)]
        public string TaxCode { get; set; }
        /// <summary>
        /// The unit travels as a full lookup object, while ContractSovViewFilterDataDto lists units
        /// only as plain strings.
        /// </summary>
        public PcoLookupUnitOfMeasureDto UnitOfMeasure { get; set; }
    }
}
