/*
 * One typed note on a daily log, kept in both plain and HTML form, with an external Guid, audit
 * stamps and attachments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Field.DTOs
{
    public class DailyLogNoteDto
    {
        public long Id { get; set; }
        /// <summary>
        /// The wire name is EntityId, and the attachments travel as DailyLogNoteAttachments.
        /// </summary>
        [JsonProperty("EntityId")]
        public long DailyLogId { get; set; }
        /// <summary>
        /// What this note is for.
        /// </summary>
        public short DailyLogNoteTypeId { get; set; }
        [MaxLength(int.MaxValue)]
        public string Note { get; set; }
        [MaxLength(int.MaxValue)]
        public string NoteHTML { get; set; }
        /// <summary>
        /// Unlike the call log and equipment entries, this is declared as ExternalId directly, so
        /// its JSON name needs no rename.
        /// </summary>
        public Guid? ExternalId { get; set; }
		
        public int EnterpriseId { get; set; }
    
        public Guid CreatedById { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedById { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
        [JsonProperty("DailyLogNoteAttachments")]
        public IEnumerable<AttachmentDto> Attachments { get; set; }
    }
}
