using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    /// <summary>
    /// A file attached to one or more entities, with its metadata and optionally its content.
    /// </summary>
    public class AttachmentDto
    {
        public Guid? ClientId { get; set; }
        public long Id { get; set; }
        public long AttachmentId { get; set; }
        public Guid? ExternalId { get; set; }
        [MaxLength(255)]
        public string ThumbnailUrl { get; set; }
        public Guid? StorageId { get; set; }
        /// <summary>
        /// Replaced by EntityIdentifiers, which can link one attachment to several entities of
        /// different types.
        /// </summary>
        [Obsolete("use EntityIdentifiers instead")]
        public long? EntityId { get; set; }

        public int EnterpriseId { get; set; }
        public int ProjectId { get; set; }
        public long BusinessUnitId { get; set; }

        [MaxLength(255)]
        public string FileName { get; set; }
        /// <summary>
        /// FileType allows only 25 characters, so it holds an extension or short type, not a full
        /// media type.
        /// </summary>
        [MaxLength(25)]
        public string FileType { get; set; }

        public long FileSize { get; set; }

        public Guid CreatedById { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedById { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }

        public int CreatedState { get; set; }
        /// <summary>
        /// FileBytes may hold the whole file inline; the payload grows with FileSize.
        /// </summary>
        public byte[] FileBytes { get; set; }

        public AttachmentEntityType EntityType { get; set; }
        /// <summary>
        /// A dictionary of object identifiers the attachment is connected to. The key is the AttachmentEntityType and value is the identifier. Use long for ints. ClientId for guids.
        /// </summary>
        public IDictionary<AttachmentEntityType, string> EntityIdentifiers { get; set; }
    }
}
