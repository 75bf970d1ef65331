/*
 * Names a record to relate by its string Id and an integer type id.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.RelatedRecords
{
    public class PcoRelatedRecordDto
    {
        [MaxLength(int.MaxValue)]
        public string RelatedEntityId { get; set; }
        public int RelatedEntityTypeId { get; set; }
    }
}
