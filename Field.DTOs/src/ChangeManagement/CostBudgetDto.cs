/*
 * Holds cost budget lines with totals for cost, hours and quantity to date and for original and
 * current estimates. Each total is a plain settable field, so nothing ties it to the sum over
 * Items.
 */
using System.Collections.Generic;

namespace Field.DTOs.ChangeManagement
{
    public class CostBudgetDto
    {
        public decimal CostToDateTotal { get; set; }
        public decimal CurrentEstimatedAmountTotal { get; set; }
        public decimal CurrentEstimatedHoursTotal { get; set; }
        public decimal HoursToDateTotal { get; set; }
        public List<CostBudgetItemDto> Items { get; set; }
        public decimal OriginalEstimatedAmountTotal { get; set; }
        public decimal OriginalEstimatedHoursTotal { get; set; }
        public decimal QuantityToDateTotal { get; set; }
    }
}
