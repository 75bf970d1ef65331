/*
 * Groups the schedule-of-values lines with three totals. The totals are plain settable fields, not
 * sums computed from Items.
 */
using System.Collections.Generic;

namespace Field.DTOs.ChangeManagement
{
    public class ContractSovViewDto
    {
        public decimal BilledToDateAmountTotal { get; set; }
        public decimal CurrentAmountTotal { get; set; }
        public decimal OriginalAmountTotal { get; set; }
        public List<ContractSovItemDto> Items { get; set; }
    }
}
