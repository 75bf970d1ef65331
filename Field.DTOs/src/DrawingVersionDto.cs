/*
 * Describes one version of a drawing: the drawing, an optional revision it belongs to, a version
 * number, a numeric status id beside a status string, and the blob holding the file, plus
 * soft-delete and audit fields.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class DrawingVersionDto
    {
        public long Id { get; set; }
        public long EnterpriseId { get; set; }
        public long BusinessUnitId { get; set; }
        public long ProjectId { get; set; }
        public long DrawingId { get; set; }
        /// <summary>
        /// This is nullable, so a version can exist without being tied to a revision.
        /// </summary>
        public long? DrawingRevisionId { get; set; }
        [JsonProperty("Number")]
        public int? VersionNumber { get; set; }
        public int DrawingVersionStatusId { get; set; }
        public long BlobId { get; set; }
        [MaxLength(25)]
        public string Status { get; set; }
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
