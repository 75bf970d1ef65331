/*
 * Extends DocControlBase with a document's place in the hierarchy (enterprise, project, parent id
 * and folder path), plus its name, status and current version id. The obsolete properties sit
 * beside the current ones, and where an Obsolete attribute carries a message, that message names
 * the property that replaces it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    /// <summary>
    /// This inherits the DocControlBase and includes DocumentDto custom properties.
    /// </summary>
    public class DocumentDto : DocControlBase
    {
        public long EnterpriseId { get; set; }
        public long ProjectId { get; set; }
        public int ActionAuthorization { get; set; }
        public long ParentId { get; set; }
        [MaxLength(255)]
        public string Name { get; set; }
        [MaxLength(int.MaxValue)]
        public string FolderPath { get; set; }
        [MaxLength(25)]
        public string Status { get; set; }
        /// <summary>
        /// This is nullable, so a document may have no current version; ExpandedDocumentDto carries
        /// that version's details in CurrentVersion.
        /// </summary>
        public long? CurrentVersionId { get; set; }

        [System.Obsolete]
        public int? GlobalEnterpriseId { get; set; }

        [System.Obsolete]
        public long? CompanyId { get; set; }

        [System.Obsolete]
        public int? GlobalProjectId { get; set; }

        [System.Obsolete]
        public int ObjectTypeId { get; set; }

        [System.Obsolete("Use CreatedByGlobalUserId")]
        public Guid CreatedBy { get; set; }

        [System.Obsolete]
        public Guid OwnedBy { get; set; }

        [System.Obsolete("Use CreatedDateTime")]
        public DateTimeOffset CreatedDate { get; set; }

        [System.Obsolete("Use UpdatedByGlobalUserId")]
        public Guid ModifiedBy { get; set; }

        [System.Obsolete("Use UpdatedDateTime")]
        public DateTimeOffset ModifiedDate { get; set; }
    }
}
