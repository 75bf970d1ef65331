/*
 * Maps the selected lookup item into the dropdown response DTO.
 */
using System;
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using DralaRix.Forms.Helpers;
using Xamarin.Forms;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class DropdownQuestion : MultiOptionFormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.Dropdown;
        
        /// <summary>
        /// Null means no selection; any other Value must be a LookupItem or the cast throws.
        /// </summary>
        public override object ValueDto => new DropdownFormElementValueDto()
        {
            DropdownSelection = Value != null ? FormsMapper.Instance.Map<LookupListItemDto>((LookupItem)Value) : null
        };
    }
}
