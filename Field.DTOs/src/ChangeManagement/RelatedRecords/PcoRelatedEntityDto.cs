/*
 * One record linked to a change order, scoped to an enterprise, business unit and project. It
 * carries its own string Id and TypeId, a name, a title and a relation type.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.RelatedRecords
{
    public class PcoRelatedEntityDto
    {
        public long BusinessUnitId { get; set; }
        public Guid ChangeOrderId { get; set; }
        public int EnterpriseId { get; set; }
        [MaxLength(int.MaxValue)]
        public string Id { get; set; }
        [MaxLength(int.MaxValue)]
        public string Name { get; set; }
        public long ProjectId { get; set; }
        [MaxLength(int.MaxValue)]
        public string RelationType { get; set; }
        [MaxLength(int.MaxValue)]
        public string Title { get; set; }
        /// <summary>
        /// TypeId is a string here, while PcoRelatedRecordDto holds the entity type as an int.
        /// </summary>
        [MaxLength(int.MaxValue)]
        public string TypeId { get; set; }
    }
}
