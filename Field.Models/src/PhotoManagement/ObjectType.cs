/*
 * Kinds of object in photo management: users, roles, albums, photos.
 */
namespace Field.Models.PhotoManagement
{
    public enum ObjectType
    {
        None = 0,
        User = 1,
        Role = 2,
        Album = 3,
        Photo = 4,
    }
}
