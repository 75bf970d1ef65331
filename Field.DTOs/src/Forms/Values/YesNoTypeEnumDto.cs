/*
 * A yes/no/NA answer value; None (0) is what an unset field holds.
 */
namespace Field.DTOs.Forms.Values
{
    public enum YesNoTypeEnumDto
    {
        None = 0,

        Yes = 1,

        No = 2,

        NA = 3
    }
}
