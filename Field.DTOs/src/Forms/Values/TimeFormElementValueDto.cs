/*
 * Holds a time element's value as a string of up to 255 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms.Values
{
    public class TimeFormElementValueDto
    {
        [MaxLength(255)] public string Time { get; set; }
    }
}
