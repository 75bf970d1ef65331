/*
 * Holds a checkbox element's value as a single IsChecked bool.
 */
namespace Field.DTOs.Forms.Values
{
    public class CheckBoxFormElementValueDto
    {
        public bool IsChecked { get; set; }
    }
}
