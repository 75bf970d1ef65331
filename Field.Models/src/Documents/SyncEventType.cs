/*
 * Labels a synced change as added, deleted or updated; same values as the PhotoManagement
 * SyncEventType, yet a distinct type.
 */
namespace Field.Models.Documents
{
    public enum SyncEventType
    {
        ADDED = 0,
        DELETED = 1,
        UPDATED = 2,
    }
}
