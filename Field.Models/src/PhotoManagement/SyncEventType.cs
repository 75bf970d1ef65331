/*
 * Photo sync change kinds, valued like Field.Models.Documents.SyncEventType.
 */
namespace Field.Models.PhotoManagement
{
    public enum SyncEventType
    {
        ADDED = 0,
        DELETED = 1,
        UPDATED = 2,
    }
}
