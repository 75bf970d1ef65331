/*
 * Extends DocControlBase with one version of a document: parent document id, file name, version
 * number, status, blob id, file size and unbounded annotation text. VersionNumber travels in JSON
 * as Number. The remaining properties are marked Obsolete and kept alongside the current ones;
 * several of their attribute messages name the replacement property.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    /// <summary>
    /// This inherits the DocControlBase to includes IsTrash Boolean property.
    /// </summary>
    public class DocumentVersionDto : DocControlBase
    {
        public int ActionAuthorization { get; set; }
        public long ParentId { get; set; }
        [MaxLength(int.MaxValue)]
        public string FileName { get; set; }
        /// <summary>
        /// Newtonsoft reads and writes this as Number, the same wire name used by DrawingVersionDto
        /// and DrawingRevisionDto.
        /// </summary>
        [JsonProperty("Number")]
        public int? VersionNumber { get; set; }
        [MaxLength(25)]
        public string Status { get; set; } // "Draft - (Published – Superseded)"
        /// <summary>
        /// This refers to the stored file; ExpandedDocumentVersionDto adds a DocumentBlobDto as
        /// Blob.
        /// </summary>
        public long BlobId { get; set; }
        public long FileSize { get; set; }
        [MaxLength(int.MaxValue)]
        public string Annotations { get; set; }

        [System.Obsolete]
        public int? GlobalEnterpriseId { get; set; }

        [System.Obsolete]
        public long? CompanyId { get; set; }

        [System.Obsolete]
        public int? GlobalProjectId { get; set; }

        [System.Obsolete]
        public Guid CreatedBy { get; set; }

        [System.Obsolete]
        public DateTimeOffset CreatedDate { get; set; }

        [System.Obsolete("Use UpdatedByGlobalUserId")]
        public Guid ModifiedBy { get; set; }

        [System.Obsolete("Use UpdatedDateTime")]
        public DateTimeOffset ModifiedDate { get; set; }

        [Obsolete(">= Team Mobile 2.4.0")]
        public bool IsRevision { get; set; }
        [Obsolete, MaxLength(int.MaxValue)]
        public string RevisionReference { get; set; }
        [Obsolete]
        public Guid? RevisionBy { get; set; }
        [Obsolete]
        public DateTimeOffset? RevisionDate { get; set; }
        [Obsolete, MaxLength(255)]
        public string Name { get; set; }
        [Obsolete, MaxLength(int.MaxValue)]
        public string LogInfo { get; set; }
    }
}
