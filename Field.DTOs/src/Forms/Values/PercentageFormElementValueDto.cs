/*
 * Holds a percentage element's value as a nullable double.
 */
namespace Field.DTOs.Forms.Values
{
    public class PercentageFormElementValueDto
    {
        public double? PercentageNumeric { get; set; }
    }
}
