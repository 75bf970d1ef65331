/*
 * Handles a percentage answer: ValueDto unboxes Value as a nullable double into PercentageNumeric,
 * so a null answer is sent as null.
 */
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using System;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class PercentQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.Percentage;

        public override object ValueDto => new PercentageFormElementValueDto() { PercentageNumeric = (Double?)Value };
    }
}
