/*
 * Kind of test data change, from single create or delete to restoring demo data.
 */
namespace Field.Models.Test
{
    public enum DataChangeType
    {
        None = 0,
        Create = 1,
        Delete = 2,
        DeleteAll = 3,
        RestoreDemoData = 4
    }
}
