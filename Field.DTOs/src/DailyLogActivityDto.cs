/*
 * One activity entry within a daily log, with plain and HTML descriptions, an external Guid, audit
 * stamps and attached files. Newtonsoft renames two properties in JSON: DailyLogId is sent as
 * EntityId, and Attachments as DailyLogActivityAttachments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Field.DTOs
{
    public class DailyLogActivityDto
    {
        public long Id { get; set; }
        /// <summary>
        /// A payload that carries EntityId fills this daily log link.
        /// </summary>
        [JsonProperty("EntityId")]
        public long DailyLogId { get; set; }
        /// <summary>
        /// What this activity is for.
        /// </summary>
        public short DailyLogActivityTypeId { get; set; }
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        [MaxLength(int.MaxValue)]
        public string DescriptionHTML { get; set; }

        public Guid? ExternalId { get; set; }
		
        public int EnterpriseId { get; set; }
    
        public Guid CreatedById { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedById { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
        [JsonProperty("DailyLogActivityAttachments")]
        public IEnumerable<AttachmentDto> Attachments { get; set; }

    }
}
