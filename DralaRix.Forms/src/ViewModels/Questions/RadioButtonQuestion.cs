/*
 * Handles a radio-button answer: ValueDto maps a single LookupItem through FormsMapper and
 * overrides the list-based base mapping. Any other Value, including null, gives a null
 * RadioSelection.
 */
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using DralaRix.Forms.Helpers;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class RadioButtonQuestion : MultiOptionFormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.RadioButton;

        public override object ValueDto => new SingleSelectFormElementValueDto() { RadioSelection = Value is LookupItem lookupItem ? FormsMapper.Instance.Map<LookupListItemDto>(lookupItem) : null };
    }
}
