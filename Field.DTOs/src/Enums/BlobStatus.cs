/*
 * Enumerates blob states; Undefined is zero, so unset values default to it.
 */
namespace Field.DTOs.Enums
{
    public enum BlobStatus
    {
        Undefined = 0,
        Pending = 1,
        Completed = 2
    }
}
