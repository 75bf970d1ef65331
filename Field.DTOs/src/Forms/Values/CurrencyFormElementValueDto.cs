/*
 * Holds a currency element's amount as a nullable double.
 */
namespace Field.DTOs.Forms.Values
{
    public class CurrencyFormElementValueDto
    {
        public double? DollarAmount { get; set; }
    }
}
