/*
 * A pass/fail answer value; None (0) is what an unset field holds.
 */
namespace Field.DTOs.Forms.Values
{
    public enum PassFailTypeEnumDto
    {
        None = 0,

        Pass = 1,

        Fail = 2
    }
}
