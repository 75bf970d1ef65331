/*
 * Records a typed link from one entity to a related entity inside a project, with an external id,
 * a deletion flag and nullable who-and-when stamps for create, update and delete.
 */
using Field.DTOs.Enums;
using Field.DTOs.Interfaces;

using Newtonsoft.Json;

using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    /// <summary>
    /// Its properties are what satisfy the two declared interfaces, so renaming or retyping one can
    /// break code written against those interfaces.
    /// </summary>
    public class RelationshipDto : IProjectItem, IAuditedItem
    {
        public long Id { get; set; }
        public int EnterpriseId { get; set; }
        public long BusinessUnitId { get; set; }
        public int ProjectId { get; set; }
        public long EntityId { get; set; }
        /// <summary>
        /// Both ends carry an EntityType enum value, not a raw int as in RelatedRecordDto.
        /// </summary>
        public EntityType EntityType { get; set; }
        public long RelatedEntityId { get; set; }
        public EntityType RelatedEntityType { get; set; }
        public Guid ExternalId { get; set; }
        /// <summary>
        /// The flag and the nullable deletion user and time are independent properties; nothing
        /// here sets one when another changes.
        /// </summary>
        public bool IsDeleted { get; set; }
        public Guid? DeletedByGlobalUserId { get; set; }
        public DateTimeOffset? DeletedDateTime { get; set; }
        public Guid? UpdatedByGlobalUserId { get; set; }
        public DateTimeOffset? UpdatedDateTime { get; set; }
        /// <summary>
        /// Audit stamps are nullable here, unlike the non-nullable CreatedByContactId and
        /// CreatedDateTime in several sibling types.
        /// </summary>
        public Guid? CreatedByGlobalUserId { get; set; }
        public DateTimeOffset? CreatedDateTime { get; set; }
    }
}
