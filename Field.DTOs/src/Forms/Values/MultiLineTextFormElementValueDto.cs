/*
 * Holds a multi-line text value with no practical length limit.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms.Values
{
    public class MultiLineTextFormElementValueDto
    {
        [MaxLength(int.MaxValue)] public string MultilineText { get; set; }
    }
}
