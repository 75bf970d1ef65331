/*
 * Handles a number answer: ValueDto unboxes Value as a nullable double, so null stays null and a
 * boxed int fails the cast.
 */
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class NumberQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.Number;

        public override object ValueDto => new NumberFormElementValueDto() { Number = (double?)Value };
    }
}
