/*
 * Operations a sync step can record: create, edit or delete.
 */
namespace Field.DTOs.Enums
{
    public enum SyncAction
    {
        Create, 
        Edit, 
        Delete
    }
}
