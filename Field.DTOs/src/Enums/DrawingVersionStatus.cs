/*
 * Drawing version states; Undefined, the zero value, is what an unset field holds.
 */
namespace Field.DTOs.Enums
{
    public enum DrawingVersionStatus
    {
        Undefined,
        Inactive,
        Active
    }
}
