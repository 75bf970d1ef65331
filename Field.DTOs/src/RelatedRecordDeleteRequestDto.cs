/*
 * Identifies one link to remove by its two ends, each an entity id with a type id, plus the
 * related-record type id.
 */
namespace Field.DTOs
{
    public class RelatedRecordDeleteRequestDto
    {
        public long SourceEntityId { get; set; }

        public int SourceEntityTypeId { get; set; }

        public long OtherEntityId { get; set; }

        public int OtherEntityTypeId { get; set; }

        public int RelatedRecordTypeId { get; set; }
    }
}
