/*
 * Holds a single-line text value with no practical length limit.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms.Values
{
    public class SingleLineTextFormElementValueDto
    {
        [MaxLength(int.MaxValue)] public string SingleLineText { get; set; }
    }
}
