/*
 * Carries one blob container record: its numeric Id, owning enterprise, a container identifier of
 * up to 50 characters, and delete, update and creation audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    /// <summary>
    /// Depreciated Dto for ADO tables.
    /// </summary>
    public class BlobContainerDto
    {
        public long Id { get; set; }
        public int EnterpriseId { get; set; }
        [MaxLength(50)]
        public string ContainerId { get; set; }
        /// <summary>
        /// Only the creation fields and ExternalId are non-nullable, so a record that was never
        /// updated or deleted leaves those fields null.
        /// </summary>
        public bool IsDeleted { get; set; }
        public DateTimeOffset? DeletedDateTime { get; set; }
        public Guid? DeletedByGlobalUserId { get; set; }
        public DateTimeOffset? UpdatedDateTime { get; set; }
        public Guid? UpdatedByGlobalUserId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid CreatedByGlobalUserId { get; set; }
        public Guid ExternalId { get; set; }
    }
}
