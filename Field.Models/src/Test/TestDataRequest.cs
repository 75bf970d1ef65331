/*
 * Holds one test data change: its change type, payload type name, payload text and target entity
 * table.
 */
namespace Field.Models.Test
{
    public class TestDataRequest
    {
        public DataChangeType ChangeType { get; set; }
        public string DataPayloadType { get; set; }
        public string DataPayload { get; set; }
        public string EntityTableName { get; set; }
    }
}
