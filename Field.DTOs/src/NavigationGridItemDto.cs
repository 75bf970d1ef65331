/*
 * Describes one row in a navigation grid of folders and documents: its type ids, name, size,
 * folder or document id, the current version's number, creator and time, and a comment count. The
 * whole class is marked Obsolete in favour of FolderContentDto with the error flag set to false.
 * Each obsolete property names its replacement where its attribute gives one.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    [Obsolete("Use FolderContentDto", false)]
    public class NavigationGridItemDto : DocControlBase
    {
        public int ActionAuthorization { get; set; }
        public long ParentId { get; set; }
        public int ObjectTypeId { get; set; }
        public int? ItemTypeId { get; set; }
        [MaxLength(255)]
        public string Name { get; set; }
        public long FileSize { get; set; }
        /// <summary>
        /// FolderId and DocumentId are both nullable, so a row can carry either one.
        /// </summary>
        public long? FolderId { get; set; }
        public long? DocumentId { get; set; }
        public long? CurrentVersionId { get; set; }
        public int CurrentVersionNumber { get; set; }
        public Guid? CurrentVersionCreatedByGlobalUserId { get; set; }
        public DateTimeOffset CurrentVersionCreatedDateTime { get; set; }
        public int CommentCount { get; set; }

        [Obsolete("Use CreatedDateTime")]
        public DateTimeOffset CreatedDate { get; set; }

        [Obsolete("Use CreatedByGlobalUserid")]
        public Guid CreatedBy { get; set; }

        [Obsolete("Use UpdatedDateTime")]
        public DateTimeOffset? ModifiedDate { get; set; }

        [Obsolete("Use UpdatedByGlobalUserId")]
        public Guid? ModifiedBy { get; set; }

        [Obsolete("Use CurrentVersionCreatedByGlobalUserId")]
        public Guid? CurrentVersionCreatedBy { get; set; }

        [Obsolete("Use CurrentVersionCreatedDateTime")]
        public DateTimeOffset CurrentVersionCreatedDate { get; set; }

        [Obsolete]
        public long ItemID { get; set; }
    }
}
