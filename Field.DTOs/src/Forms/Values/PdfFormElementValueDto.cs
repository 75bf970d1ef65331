/*
 * Holds a PDF element's form data as a string with no practical length limit.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms.Values
{
    public class PdfFormElementValueDto
    {
        [MaxLength(int.MaxValue)] public string PdfFormData { get; set; }
    }
}
