/*
 * Builds typed question view models from stored form elements. CreateFormQuestion picks a concrete
 * question class from the element's response type and copies the element's fields onto it with
 * TeamMapper. It then replaces the question's Value with the stored JSON answer, converted to the
 * type that question class holds. The same response-type value drives both the class choice and
 * the value conversion, so a new type needs an arm in both switches. Time strings go through a
 * parse that yields null instead of throwing.
 */
using System;
using System.Linq;
using Field.Mobile.Common.Helpers;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using Field.Models;
using DralaRix.Forms.ViewModels;
using DralaRix.Forms.ViewModels.Interfaces;
using DralaRix.Forms.ViewModels.Questions;
using Newtonsoft.Json;

namespace Field.Mobile.FormModule.Services
{
    public class FormQuestionFactory : IFormQuestionFactory
    {
        /// <summary>
        /// Order matters: the concrete instance is created first so the mapper fills the chosen
        /// subclass, and Value is assigned last so the converted answer is what remains on the
        /// returned question.
        /// </summary>
        public IFormQuestion CreateFormQuestion(FormElement formElement)
        {
            // The stored ResponseType is cast to the enum; an integer with no matching member
            // falls through to the default question.
            FormQuestion question = CreateFormQuestionFromType((ResponseTypeEnumDto)formElement.ResponseType);
            // Map's result is reassigned to question, so the later steps work on the instance it
            // returns.
            question = TeamMapper.Instance.Map(formElement, question);

            question.Value = ConvertJsonValueToTypeValueDto(formElement);

            return question;
        }

        /// <summary>
        /// Gives one new question class per listed response type; the result carries no element
        /// data until CreateFormQuestion maps onto it.
        /// </summary>
        public FormQuestion CreateFormQuestionFromType(ResponseTypeEnumDto type)
        {
            FormQuestion question;

            switch (type)
            {
                case ResponseTypeEnumDto.Currency:
                    question = new CurrencyQuestion();
                    break;
                case ResponseTypeEnumDto.Checkbox:
                    question = new CheckboxQuestion();
                    break;
                case ResponseTypeEnumDto.Dropdown:
                    question = new DropdownQuestion();
                    break;
                case ResponseTypeEnumDto.Initials:
                    question = new InitialsQuestion();
                    break;
                case ResponseTypeEnumDto.MultilineText:
                    question = new MultilineTextQuestion();
                    break;
                case ResponseTypeEnumDto.CheckboxList:
                    question = new CheckboxListQuestion();
                    break;
                case ResponseTypeEnumDto.Number:
                    question = new NumberQuestion();
                    break;
                case ResponseTypeEnumDto.PassFail:
                    question = new PassFailQuestion();
                    break;
                case ResponseTypeEnumDto.Percentage:
                    question = new PercentQuestion();
                    break;
                case ResponseTypeEnumDto.Rating:
                    question = new RatingQuestion();
                    break;
                case ResponseTypeEnumDto.FullSignature:
                    question = new SignaturePadQuestion();
                    break;
                case ResponseTypeEnumDto.RadioButton:
                    question = new RadioButtonQuestion();
                    break;
                case ResponseTypeEnumDto.SingleLineText:
                    question = new TextQuestion();
                    break;
                case ResponseTypeEnumDto.YesNo:
                    question = new YesNoQuestion();
                    break;
                case ResponseTypeEnumDto.YesNoNA:
                    question = new YesNoNAQuestion();
                    break;
                case ResponseTypeEnumDto.Date:
                    question = new DateQuestion();
                    break;
                case ResponseTypeEnumDto.Time:
                    question = new TimeQuestion();
                    break;
                case ResponseTypeEnumDto.Pdf:
                    question = new PDFQuestion();
                    break;
                case ResponseTypeEnumDto.StaticInformation:
                    question = new StaticInformationQuestion();
                    break;
                default:
                    // Any other enum value gets a base FormQuestion whose Question text marks the
                    // mismatch, so creation does not throw for an unknown type;
                    // ConvertJsonValueToTypeValueDto then gives it a bare object as its value.
                    question = new FormQuestion()
                    {
                        Question = "This did no match"
                    };
                    break;
            }

            return question;
        }

        /// <summary>
        /// Reads the stored JSON answer into the value type its question expects, for example a
        /// LookupItem for dropdowns, an int for pass/fail and yes/no, or a TimeSpan? for time
        /// fields. A null stored value gives null for every type except the content display
        /// field, which gives its HTML content.
        /// </summary>
        public object ConvertJsonValueToTypeValueDto(FormElement formElement)
        {
            // Static information is exempt because its value comes from HtmlContent, not from the
            // stored JSON; every other type with no stored answer stops here before any
            // deserialization.
            if (formElement.Value == null &&
                (ResponseTypeEnumDto)formElement.ResponseType != ResponseTypeEnumDto.StaticInformation)
                return null;

            // Each arm deserializes Value into that type's DTO and returns one property, mapped or
            // converted where the question needs another type. Pass/fail and yes/no enums are cast
            // to int; yes/no/NA reads through ?. and GetValueOrDefault, so a DTO that deserializes
            // to null yields 0. Checkbox lists map each entry to a LookupItem and yield null when
            // the list is null. Time strings go through CreateTimeSpanFromString, so "08:30"
            // becomes 8 hours 30 minutes and unparseable text becomes null. An unlisted type
            // yields a plain object.
            return
                (ResponseTypeEnumDto)formElement.ResponseType switch
                {
                    ResponseTypeEnumDto.Currency => (object)JsonConvert
                        .DeserializeObject<CurrencyFormElementValueDto>(formElement.Value).DollarAmount,
                    ResponseTypeEnumDto.Checkbox => (object)JsonConvert
                        .DeserializeObject<CheckBoxFormElementValueDto>(formElement.Value).IsChecked,
                    ResponseTypeEnumDto.Dropdown => (object)TeamMapper.Instance.Map<LookupItem>(
                        JsonConvert.DeserializeObject<DropdownFormElementValueDto>(formElement.Value)
                            .DropdownSelection),
                    ResponseTypeEnumDto.Initials => (object)TeamMapper.Instance.Map<SignatureData>(
                        JsonConvert.DeserializeObject<InitialsFormElementValueDto>(formElement.Value).Initials),
                    ResponseTypeEnumDto.MultilineText => (object)JsonConvert
                        .DeserializeObject<MultiLineTextFormElementValueDto>(formElement.Value).MultilineText,
                    ResponseTypeEnumDto.CheckboxList => (object)
                        JsonConvert
                            .DeserializeObject<MultiSelectFormElementValueDto>(formElement.Value)
                            .IsCheckedList?
                            .Select(x => TeamMapper.Instance.Map<LookupItem>(x)).ToList(),
                    ResponseTypeEnumDto.Number => (object)JsonConvert
                        .DeserializeObject<NumberFormElementValueDto>(formElement.Value).Number,
                    ResponseTypeEnumDto.PassFail => (int)JsonConvert
                        .DeserializeObject<PassFailFormElementValueDto>(formElement.Value).PassFail,
                    ResponseTypeEnumDto.Percentage => (object)JsonConvert
                        .DeserializeObject<PercentageFormElementValueDto>(formElement.Value).PercentageNumeric,
                    ResponseTypeEnumDto.Rating => (object)JsonConvert
                        .DeserializeObject<RatingFormElementValueDto>(formElement.Value).Rating,
                    ResponseTypeEnumDto.FullSignature => (object)TeamMapper.Instance
                        .Map<SignatureDto, SignatureData>(
                            JsonConvert
                                .DeserializeObject<SignatureFormElementValueDto>(formElement.Value).Signature),
                    ResponseTypeEnumDto.RadioButton => (object)TeamMapper.Instance
                        .Map<LookupItem>(JsonConvert
                            .DeserializeObject<SingleSelectFormElementValueDto>(formElement.Value)?.RadioSelection),
                    ResponseTypeEnumDto.SingleLineText => (object)JsonConvert
                        .DeserializeObject<SingleLineTextFormElementValueDto>(formElement.Value).SingleLineText,
                    ResponseTypeEnumDto.YesNo => (int)JsonConvert
                        .DeserializeObject<YesNoFormElementValueDto>(formElement.Value).YesNo,
                    ResponseTypeEnumDto.YesNoNA => ((int?)JsonConvert
                        .DeserializeObject<YesNoNAFormElementValueDto>(formElement.Value)?.YesNoNA)
                        .GetValueOrDefault(),
                    ResponseTypeEnumDto.Date => (object)JsonConvert
                        .DeserializeObject<DateFormElementValueDto>(formElement.Value).Date?.DateTime,
                    ResponseTypeEnumDto.Time =>
                        (object)(CreateTimeSpanFromString(
                            JsonConvert.DeserializeObject<TimeFormElementValueDto>(formElement.Value).Time)),
                    ResponseTypeEnumDto.Pdf => (object)JsonConvert
                        .DeserializeObject<PdfFormElementValueDto>(formElement.Value).PdfFormData,
                    ResponseTypeEnumDto.StaticInformation => formElement.HtmlContent,
                    _ => new object()
                };
        }

        /// <summary>
        /// Uses TimeSpan.TryParse, so "08:30" gives 8 hours 30 minutes, while null, empty or
        /// unparseable text gives null instead of an exception.
        /// </summary>
        public TimeSpan? CreateTimeSpanFromString(string timeString)
        {
            if (TimeSpan.TryParse(timeString, out var time))
            {
                return time;
            }

            return null;
        }
    }
}
