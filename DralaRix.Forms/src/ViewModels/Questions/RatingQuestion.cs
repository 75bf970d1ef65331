/*
 * Handles a rating answer: ValueDto unboxes Value as an int and sends 0 when Value is null, so no
 * rating and a zero rating look alike.
 */
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class RatingQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.Rating;

        public override object ValueDto => new RatingFormElementValueDto() { Rating = Value == null ? 0 : (int)Value };
    }
}
