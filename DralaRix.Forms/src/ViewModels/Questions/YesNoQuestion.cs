using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class YesNoQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.YesNo;

        public override object ValueDto => new YesNoFormElementValueDto() { YesNo = Value == null ? YesNoTypeEnumDto.None : (YesNoTypeEnumDto)Value };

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
