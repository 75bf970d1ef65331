/*
 * Handles a PDF answer: ValueDto sends the string Value as PdfFormData. When Value is null it
 * sends the JSON of an empty object, "{}".
 */
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using Newtonsoft.Json;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class PDFQuestion : FormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.Pdf;

        public override object ValueDto => new PdfFormElementValueDto() { PdfFormData = (string)Value ?? JsonConvert.SerializeObject(new object()) };
    }
}
