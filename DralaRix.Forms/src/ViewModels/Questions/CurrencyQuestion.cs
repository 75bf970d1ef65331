/*
 * Builds the currency response DTO from the question's numeric answer.
 */
using System;
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using SignaturePad.Forms;
using DralaRix.Forms.Helpers;
using Xamarin.Forms;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class CurrencyQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.Currency;
        
        /// <summary>
        /// Null stays null; Value must box a double, since unboxing another numeric type throws.
        /// </summary>
        public override object ValueDto => new CurrencyFormElementValueDto()
        {
            DollarAmount = (Double?) Value
        };
    }
}
