/*
 * Change order totals with a nullable FeePercent, an Adjustment and a final Total. Every value is
 * stored as given, not computed here.
 */
namespace Field.DTOs.ChangeManagement
{
    public class PcoTotalDto
    {
        public decimal AddOnTotal { get; set; }
        public decimal Adjustment { get; set; }
        public decimal ContractChangeTotal { get; set; }
        public decimal CostTotal { get; set; }
        public decimal? FeePercent { get; set; }
        public decimal FeeTotal { get; set; }
        public decimal MarkupTotal { get; set; }
        public decimal Subtotal { get; set; }
        public decimal Total { get; set; }
    }
}
