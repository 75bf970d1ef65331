/*
 * Kinds of answer a form item can take, numbered 0 to 26 without gaps. Alphabetic is 0, so it is
 * also what an unset field holds; the explicit numbers fix each member's stored value regardless
 * of declaration order.
 */
namespace Field.DTOs.Forms
{
    public enum ResponseTypeEnumDto
    {
        Alphabetic = 0,
        Checkbox = 1,
        CheckboxList = 2,
        Currency = 3,
        Date = 4,
        Dropdown = 5,
        FullSignature = 6,
        Initials = 7,
        MultilineText = 8,
        Number = 9,
        Numeric135 = 10,
        Numeric135NA = 11,
        Numeric135Correction = 12,
        Numeric135NACorrection = 13,
        PassFail = 14,
        Percentage = 15,
        PercentageNumeric = 16,
        PromptOnly = 17,
        RadioButton = 18,
        Rating = 19,
        SingleLineText = 20,
        Time = 21,
        YesNoNA = 22,
        YesNo = 23,
        YesNoNotWish = 24,
        Pdf = 25,
        StaticInformation = 26
    }
}
