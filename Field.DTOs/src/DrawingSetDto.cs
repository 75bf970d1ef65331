/*
 * Describes a named drawing set, optionally scoped by enterprise, business unit and project, with
 * an external Guid and soft-delete and audit fields; ExpandedDrawingSetDto adds its revisions.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class DrawingSetDto
    {
        public long Id { get; set; }
        public long? EnterpriseId { get; set; }
        public long? BusinessUnitId { get; set; }
        public long? ProjectId { get; set; }
        [MaxLength(255)]
        public string Name { get; set; }
        public Guid ExternalId { get; set; }
        /// <summary>
        /// Only the creation audit fields are non-nullable; the deletion and update fields may be
        /// null.
        /// </summary>
        public bool IsDeleted { get; set; }
        public Guid? DeletedByGlobalUserId { get; set; }
        public DateTimeOffset? DeletedDateTime { get; set; }
        public Guid? UpdatedByGlobalUserId { get; set; }
        public DateTimeOffset? UpdatedDateTime { get; set; }
        public Guid CreatedByGlobalUserId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
    }
}
