/*
 * Album visibility with None as zero; PhotoManagement.AlbumType numbers Private and Public
 * differently, so converting between the two by number mismatches them.
 */
namespace Field.Models.Enums
{
    public enum AlbumType
    {
        None = 0,
        Private = 1,
        Public = 2,
    }
}
