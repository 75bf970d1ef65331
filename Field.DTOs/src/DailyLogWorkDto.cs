/*
 * Describes one work entry on a daily log: the user or organization involved, a description, an
 * optional quantity and hours, audit fields and attachments.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class DailyLogWorkDto
    {
        public long Id { get; set; }
        /// <summary>
        /// Appears in JSON as EntityId, the same wire name the weather entry uses for its owning
        /// daily log.
        /// </summary>
        [JsonProperty("EntityId")]
        public long DailyLogId { get; set; }
        /// <summary>
        /// GlobalUserId and OrganizationId are both nullable, so an entry can name a user, an
        /// organization, both or neither.
        /// </summary>
        public Guid? GlobalUserId { get; set; }
        public long? OrganizationId { get; set; }
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        public int? Quantity { get; set; }
        public double? Hours { get; set; }
        public Guid? ExternalId { get; set; }
        public int EnterpriseId { get; set; }        
        public Guid CreatedById { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedById { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
        [JsonProperty("DailyLogWorkAttachments")]
        public IEnumerable<AttachmentDto> Attachments { get; set; }
    }
}
