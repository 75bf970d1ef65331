/*
 * One phone call entry within a daily log: the caller, a description, the call time, an optional
 * duration in minutes and the direction, plus audit stamps and attachments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Field.DTOs
{
    public class DailyLogCallLogDto
    {
        public long Id { get; set; }
        /// <summary>
        /// In JSON this property is EntityId, the ExternalId key fills ClientId, and the
        /// attachments travel as DailyLogCallLogAttachments.
        /// </summary>
        [JsonProperty("EntityId")]
        public long DailyLogId { get; set; }
        [MaxLength(120)]
        public string Caller { get; set; }
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        /// <summary>
        /// A TimeSpan that holds only a time of day, so 14:30 is stored as 14 hours 30 minutes with
        /// no date attached.
        /// </summary>
        public TimeSpan CallTime { get; set; }
        /// <summary>
        /// Nullable, so a call can be logged without a duration.
        /// </summary>
        public int? DurationMinutes { get; set; }
        public bool IsOutgoing { get; set; }
        [JsonProperty("ExternalId")]
        public Guid? ClientId { get; set; }
		
        public int EnterpriseId { get; set; }
    
        public Guid CreatedById { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedById { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
        [JsonProperty("DailyLogCallLogAttachments")]
        public IEnumerable<AttachmentDto> Attachments { get; set; }
    }
}
