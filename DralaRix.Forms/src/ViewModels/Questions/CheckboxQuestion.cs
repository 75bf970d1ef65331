/*
 * Builds the checkbox response DTO from the question's answer.
 */
using System;
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using DralaRix.Forms.Helpers;
using Xamarin.Forms;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class CheckboxQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.Checkbox;

        /// <summary>
        /// A null Value becomes false; any other non-boolean Value makes the cast throw.
        /// </summary>
        public override object ValueDto => new CheckBoxFormElementValueDto()
        {
            IsChecked = Value != null ? (Boolean)Value : false
        };
    }
}
