/*
 * Describes one revision of a drawing within a drawing set: a revision number, unbounded reference
 * text, issued and received times, and soft-delete and audit fields. Unlike in DrawingItemDto, the
 * enterprise, business unit and project ids are nullable here.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class DrawingRevisionDto
    {
        public long Id { get; set; }
        public long? EnterpriseId { get; set; }
        public long? BusinessUnitId { get; set; }
        public long? ProjectId { get; set; }
        public long DrawingId { get; set; }
        public long DrawingSetId { get; set; }
        /// <summary>
        /// Serialized as Number in JSON, so clients read revision and version numbers under the
        /// same field name.
        /// </summary>
        [JsonProperty("Number")]
        public int? RevisionNumber { get; set; }
        [MaxLength(int.MaxValue)]
        public string Reference { get; set; }
        public DateTimeOffset IssuedDateTime { get; set; }
        public DateTimeOffset ReceivedDateTime { get; set; }
        public Guid ExternalId { get; set; }
        public bool IsDeleted { get; set; }
        public Guid? DeletedByGlobalUserId { get; set; }
        public DateTimeOffset? DeletedDateTime { get; set; }
        public Guid? UpdatedByGlobalUserId { get; set; }
        public DateTimeOffset? UpdatedDateTime { get; set; }
        public Guid CreatedByGlobalUserId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
    }
}
