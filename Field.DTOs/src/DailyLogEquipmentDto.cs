/*
 * One equipment line on a daily log: the equipment id, an optional quantity and hours, a
 * description, audit stamps and attachments. In JSON, DailyLogId is sent as EntityId, ClientId as
 * ExternalId, and Attachments as DailyLogEquipmentAttachments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Field.DTOs
{
    public class DailyLogEquipmentDto
    {
        public long Id { get; set; }
        [JsonProperty("EntityId")]
        public long DailyLogId { get; set; }
        public long EquipmentId { get; set; }
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        public int? Quantity { get; set; }
        /// <summary>
        /// Hours is a nullable double, so part hours such as 2.5 fit, while Quantity holds whole
        /// numbers only.
        /// </summary>
        public double? Hours { get; set; }
        [JsonProperty("ExternalId")]
        public Guid? ClientId { get; set; }
		
        public int EnterpriseId { get; set; }
    
        public Guid CreatedById { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedById { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
        [JsonProperty("DailyLogEquipmentAttachments")]
        public IEnumerable<AttachmentDto> Attachments { get; set; }
    }
}
