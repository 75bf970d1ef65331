/*
 * One cost budget line for a phase and cost type. It holds original and current estimates of
 * amount, hours and quantity next to cost, hours and quantity to date.
 */
using Field.DTOs.ChangeManagement.Lookups;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement
{
    public class CostBudgetItemDto
    {
        public decimal CostToDate { get; set; }
        [MaxLength(255)]
        public string CostTypeCode { get; set; }
        public decimal CurrentEstimatedAmount { get; set; }
        public decimal CurrentEstimatedCostPerUnit { get; set; }
        public decimal CurrentEstimatedHours { get; set; }
        public decimal CurrentEstimatedQuantity { get; set; }
        public decimal HoursToDate { get; set; }
        public decimal OriginalEstimatedAmount { get; set; }
        public decimal OriginalEstimatedHours { get; set; }
        public decimal OriginalEstimatedQuantity { get; set; }
        [MaxLength(255)]
        public string PhaseCode { get; set; }
        [MaxLength(255)]
        public string PhaseDescription { get; set; }
        public decimal QuantityToDate { get; set; }
        /// <summary>
        /// CostTypeCode and PhaseCode are text capped at 255 characters, but the unit is a lookup
        /// object. CostBudgetFilterDataDto lists units only as strings.
        /// </summary>
        public PcoLookupUnitOfMeasureDto UnitOfMeasure { get; set; }
    }
}
