namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// A record already related to the current item: its id (the server id, or the client id
    /// while it has none) and its work item type.
    /// </summary>
    public class RelatedRecordOtherEntity
    {
        public RelatedRecordOtherEntity(string id, int typeId)
        {
            Id = id;
            TypeId = typeId;
        }

        public string Id { get; }

        public int TypeId { get; }
    }
}
