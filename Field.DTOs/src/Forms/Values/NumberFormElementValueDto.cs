/*
 * Holds a number element's value as a nullable double.
 */
namespace Field.DTOs.Forms.Values
{
    public class NumberFormElementValueDto
    {
        public double? Number { get; set; }
    }
}
