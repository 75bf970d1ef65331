/*
 * Album visibility without None; values differ from Field.Models.Enums.AlbumType.
 */
namespace Field.Models.PhotoManagement
{
    public enum AlbumType
    {
        Private = 0,
        Public = 1
    }
}
