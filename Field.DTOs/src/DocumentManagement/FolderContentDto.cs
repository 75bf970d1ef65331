/*
 * Describes one entry in a folder listing, built on DocControlBase. It holds a parent id, nullable
 * folder and document ids, a name, a size, object and item type codes, details of the current
 * version and a comment count.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.DocumentManagement
{
    public class FolderContentDto : DocControlBase
    {
        public int ActionAuthorization { get; set; }
        public long ParentId { get; set; }
        public int ObjectTypeId { get; set; }
        public int? ItemTypeId { get; set; }
        [MaxLength(255)] public string Name { get; set; }
        public long FileSize { get; set; }
        public long? FolderId { get; set; }
        public long? DocumentId { get; set; }
        public long? CurrentVersionId { get; set; }
        public int CurrentVersionNumber { get; set; }
        public Guid? CurrentVersionCreatedByGlobalUserId { get; set; }
        public DateTimeOffset CurrentVersionCreatedDateTime { get; set; }
        public int CommentCount { get; set; }
    }
}
