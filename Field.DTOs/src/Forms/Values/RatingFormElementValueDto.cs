/*
 * Holds a rating element's value as a non-nullable int, which defaults to zero.
 */
namespace Field.DTOs.Forms.Values
{
    public class RatingFormElementValueDto
    {
        public int Rating { get; set; }
    }
}
