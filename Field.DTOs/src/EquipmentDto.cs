/*
 * Describes one piece of equipment in a business unit: a code of up to 20 characters, a
 * description of up to 60, and audit fields.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class EquipmentDto
    {
        public long Id { get; set; }
        [MaxLength(20)]
        public string EquipmentCode { get; set; }
        /// <summary>
        /// Serialized as ExternalId in JSON, even though the C# name is ClientId.
        /// </summary>
        [JsonProperty("ExternalId")]
        public Guid? ClientId { get; set; }
        public long BusinessUnitId { get; set; }
        public int EnterpriseId { get; set; }
        [MaxLength(60)]
        public string Description { get; set; }
        public Guid CreatedById { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedById { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
    }
}
