/*
 * Describes a drawing discipline that can be scoped to an enterprise, business unit or project,
 * each nullable. It has a sort order, a name of up to 50 characters, a key of up to 5, and
 * soft-delete and audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class DrawingDisciplineDto
    {
        public long Id { get; set; }
        public int? EnterpriseId { get; set; }
        public long? BusinessUnitId { get; set; }
        public long? ProjectId { get; set; }
        /// <summary>
        /// This is nullable, so a discipline may have no sort position.
        /// </summary>
        public int? SortOrder { get; set; }
        public int ActionAuthorization { get; set; }
        [MaxLength(50)]
        public string Name { get; set; }
        [MaxLength(5)]
        public string Key { get; set; }
        public Guid ExternalId { get; set; }
        public bool IsDeleted { get; set; }
        public Guid? DeletedByGlobalUserId { get; set; }
        public DateTimeOffset? DeletedDateTime { get; set; }
        public Guid? UpdatedByGlobalUserId { get; set; }
        public DateTimeOffset? UpdatedDateTime { get; set; }
        public Guid CreatedByGlobalUserId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
    }
}
