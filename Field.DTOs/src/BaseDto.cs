/*
 * Common base for project-scoped, audited records, implementing IProjectItem and IAuditedItem. It
 * holds a numeric id, a client Guid, enterprise, business unit and project ids, a soft-delete
 * flag, and nullable who and when stamps for create, update and delete. CommentDto inherits all of
 * these.
 */
using Newtonsoft.Json;
using System;
using Field.DTOs.Interfaces;

namespace Field.DTOs
{
    public class BaseDto : IProjectItem, IAuditedItem 
    {
        public long Id { get; set; }
        /// <summary>
        /// Newtonsoft reads and writes this property under the JSON name ExternalId, not ClientId.
        /// </summary>
        [JsonProperty("ExternalId")]
        public Guid ClientId { get; set; }
        public int EnterpriseId { get; set; }
        public long BusinessUnitId { get; set; }
        // Used to Link Multiple Enterprize Objects to one Project
        public int ProjectId { get; set; }
        public bool IsDeleted { get; set; }
        public Guid? DeletedByGlobalUserId { get; set; }

        public DateTimeOffset? DeletedDateTime { get; set; }

        public Guid? UpdatedByGlobalUserId { get; set; }
        public DateTimeOffset? UpdatedDateTime { get; set; }

        public Guid? CreatedByGlobalUserId { get; set; }
        public DateTimeOffset? CreatedDateTime { get; set; }
    }
}
