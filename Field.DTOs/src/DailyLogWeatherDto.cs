/*
 * Describes one weather entry on a daily log: a delay flag, a note as plain and HTML text, audit
 * fields and attached files. Newtonsoft attributes rename three properties in JSON, so the names
 * on the wire differ from the C# names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    /// <summary>
    /// NOTE:
    /// 1.) This dto is also used in the SYNC API. Update the information in the SQL_WPMS_REMOTE.sql as needed.
    /// </summary>
    public class DailyLogWeatherDto
    {
        public long Id { get; set; }
        /// <summary>
        /// Serialized as EntityId, so JSON payloads must use that name for the owning daily log's
        /// id.
        /// </summary>
        [JsonProperty("EntityId")]
        public long DailyLogId { get; set; }
        [JsonProperty("ExternalId")]
        public Guid? ClientId { get; set; }
        public int EnterpriseId { get; set; }
        public bool IsDelay { get; set; }
        [MaxLength(int.MaxValue)]
        public string Note { get; set; }
        [MaxLength(int.MaxValue)]
        public string NoteHTML { get; set; }
        public Guid CreatedById { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedById { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
        [JsonProperty("DailyLogWeatherAttachments")]
        public IEnumerable<AttachmentDto> Attachments { get; set; }
    }
}
