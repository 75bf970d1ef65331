using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class YesNoNAQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.YesNoNA;

        public override object ValueDto => new YesNoNAFormElementValueDto() { YesNoNA = Value == null ? YesNoTypeEnumDto.None : (YesNoTypeEnumDto)Value };

        public override bool HasValue()
        {
            // The direct cast requires Value to be boxed as YesNoTypeEnumDto; None counts as
            // unanswered.
            if (Value != null)
                return (YesNoTypeEnumDto)Value != YesNoTypeEnumDto.None;

            return false;
        }
    }
}
