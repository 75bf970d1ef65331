/*
 * A display-only form element that takes no answer: ValueDto is always null.
 */
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class StaticInformationQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.StaticInformation;

        public override object ValueDto => null;
    }
}
