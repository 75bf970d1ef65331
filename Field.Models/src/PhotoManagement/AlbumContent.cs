/*
 * Defines one item in an album as a SQLite-mapped record. It links the item to an album and to a
 * photo, each by a numeric id and a client id, and holds file size, comment count, trash and
 * soft-delete state, audit fields and thumbnail locations. Properties store into hidden fields and
 * notify through the inherited OnPropertyChanged only on a real change. Identity, ordering and
 * hashing all use the inherited ClientId. MarkAsDeleted sets the inherited sync flags for removal,
 * and HasEffectivePermission reads ActionAuthorization as a bit set of AlbumContentsAuthorization
 * values.
 */
using Field.Models.Interfaces;
using SQLite;
using System;
using System.Diagnostics;

namespace Field.Models.PhotoManagement
{
    /// <summary>
    /// TableName feeds the table attribute; IsSelected is the only property here excluded from the
    /// table's columns.
    /// </summary>
    [TableAttribute(AlbumContent.TableName)]
    public class AlbumContent : OfflineModelBase, IEquatable<AlbumContent>, IProjectItemModel, IAuditedModel, IAuthorizationModel<AlbumContentsAuthorization>, IComparable<AlbumContent>
    {
        public const string TableName = "AlbumContent";
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int actionAuthorization;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int enterpriseId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long businessUnitId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int projectId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;
        /// <summary>
        /// Stored as a plain int here, unlike Album, which types the same-named value as
        /// ObjectType.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int objectTypeId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long parentId;
        /// <summary>
        /// The album link is held twice, as a nullable numeric id and a nullable client id; each
        /// may be null independently, and nothing in this class keeps them in step.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long? albumId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? albumClientId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long fileSize;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long? photoId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? photoClientId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? itemTypeId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long commentCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isTrash;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AlbumType albumType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isDeleted;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? deletedByGlobalUserId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset? deletedDateTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? updatedByGlobalUserId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset? updatedDateTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? createdByGlobalUserId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset? createdDateTime;
        /// <summary>
        /// A DateTime, not a DateTimeOffset like the audit fields, so it carries no offset of its
        /// own.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? thumbnailUriCreationDateTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string thumbnailUri;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isSelected;
        /// <summary>
        /// Backs LocalThumbnailFilePath despite the differing name; only the property name reaches
        /// notifications and the table column.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string localThumbnailUri;

        public long Id
        {
            get => id;
            set { if (id != value) { id = value; OnPropertyChanged(AlbumContentPropertyNames.Id); } }
        }
        public int ActionAuthorization
        {
            get => actionAuthorization;
            // Holds the permission bits as a plain int; HasEffectivePermission casts it to
            // AlbumContentsAuthorization, and any bits that enum does not define are carried along
            // unchanged.
            set { if (actionAuthorization != value) { actionAuthorization = value; OnPropertyChanged(AlbumContentPropertyNames.ActionAuthorization); } }
        }
        public int EnterpriseId
        {
            get => enterpriseId;
            set { if (enterpriseId != value) { enterpriseId = value; OnPropertyChanged(AlbumContentPropertyNames.EnterpriseId); } }
        }
        public long BusinessUnitId
        {
            get => businessUnitId;
            set { if (businessUnitId != value) { businessUnitId = value; OnPropertyChanged(AlbumContentPropertyNames.BusinessUnitId); } }
        }
        public int ProjectId
        {
            get => projectId;
            set { if (projectId != value) { projectId = value; OnPropertyChanged(AlbumContentPropertyNames.ProjectId); } }
        }
        public string Name
        {
            get => name;
            set { if (!string.Equals(name, value, StringComparison.Ordinal)) { name = value; OnPropertyChanged(AlbumContentPropertyNames.Name); } }
        }
        public int ObjectTypeId
        {
            get => objectTypeId;
            set { if (objectTypeId != value) { objectTypeId = value; OnPropertyChanged(AlbumContentPropertyNames.ObjectTypeId); } }
        }
        public long ParentId
        {
            get => parentId;
            set { if (parentId != value) { parentId = value; OnPropertyChanged(AlbumContentPropertyNames.ParentId); } }
        }
        public long? AlbumId
        {
            get => albumId;
            // Nullable setters compare through the getter with lifted equality: null to null
            // raises nothing, while null to 5 or 5 to null raises one notification.
            set { if (AlbumId != value) { albumId = value; OnPropertyChanged(AlbumContentPropertyNames.AlbumId); } }
        }
        public Guid? AlbumClientId
        {
            get => albumClientId;
            set { if (AlbumClientId != value) { albumClientId = value; OnPropertyChanged(AlbumContentPropertyNames.AlbumClientId); } }
        }
        public long FileSize
        {
            get => fileSize;
            set { if (fileSize != value) { fileSize = value; OnPropertyChanged(AlbumContentPropertyNames.FileSize); } }
        }
        public long? PhotoId
        {
            get => photoId;
            set { if (PhotoId != value) { photoId = value; OnPropertyChanged(AlbumContentPropertyNames.PhotoId); } }
        }
        public Guid? PhotoClientId
        {
            get => photoClientId;
            set { if (PhotoClientId != value) { photoClientId = value; OnPropertyChanged(AlbumContentPropertyNames.PhotoClientId); } }
        }
        public int? ItemTypeId
        {
            get => itemTypeId;
            set { if (ItemTypeId != value) { itemTypeId = value; OnPropertyChanged(AlbumContentPropertyNames.ItemTypeId); } }
        }
        public long CommentCount
        {
            get => commentCount;
            set { if (commentCount != value) { commentCount = value; OnPropertyChanged(AlbumContentPropertyNames.CommentCount); } }
        }
        public bool IsTrash
        {
            get => isTrash;
            set { if (isTrash != value) { isTrash = value; OnPropertyChanged(AlbumContentPropertyNames.IsTrash); } }
        }
        public AlbumType AlbumType
        {
            get => albumType;
            set { if (albumType != value) { albumType = value; OnPropertyChanged(AlbumContentPropertyNames.AlbumType); } }
        }
        public bool IsDeleted
        {
            get => isDeleted;
            set { if (isDeleted != value) { isDeleted = value; OnPropertyChanged(AlbumContentPropertyNames.IsDeleted); } }
        }
        public Guid? DeletedByGlobalUserId
        {
            get => deletedByGlobalUserId;
            set { if (DeletedByGlobalUserId != value) { deletedByGlobalUserId = value; OnPropertyChanged(AlbumContentPropertyNames.DeletedByGlobalUserId); } }
        }
        public DateTimeOffset? DeletedDateTime
        {
            get => deletedDateTime;
            set { if (DeletedDateTime != value) { deletedDateTime = value; OnPropertyChanged(AlbumContentPropertyNames.DeletedDateTime); } }
        }
        public Guid? UpdatedByGlobalUserId
        {
            get => updatedByGlobalUserId;
            set { if (UpdatedByGlobalUserId != value) { updatedByGlobalUserId = value; OnPropertyChanged(AlbumContentPropertyNames.UpdatedByGlobalUserId); } }
        }
        public DateTimeOffset? UpdatedDateTime
        {
            get => updatedDateTime;
            set { if (UpdatedDateTime != value) { updatedDateTime = value; OnPropertyChanged(AlbumContentPropertyNames.UpdatedDateTime); } }
        }
        public Guid? CreatedByGlobalUserId
        {
            get => createdByGlobalUserId;
            set { if (CreatedByGlobalUserId != value) { createdByGlobalUserId = value; OnPropertyChanged(AlbumContentPropertyNames.CreatedByGlobalUserId); } }
        }
        public DateTimeOffset? CreatedDateTime
        {
            get => createdDateTime;
            set { if (CreatedDateTime != value) { createdDateTime = value; OnPropertyChanged(AlbumContentPropertyNames.CreatedDateTime); } }
        }
        public DateTime? ThumbnailUriCreationDateTime
        {
            get => thumbnailUriCreationDateTime;
            set { if (ThumbnailUriCreationDateTime != value) { thumbnailUriCreationDateTime = value; OnPropertyChanged(AlbumContentPropertyNames.ThumbnailUriCreationDateTime); } }
        }
        public string ThumbnailUri
        {
            get => thumbnailUri;
            // Ordinal comparison, so a URI that differs only in letter case counts as a new value.
            set { if (!string.Equals(thumbnailUri, value, StringComparison.Ordinal)) { thumbnailUri = value; OnPropertyChanged(AlbumContentPropertyNames.ThumbnailUri); } }
        }
        /// <summary>
        /// The sqlite-net Ignore attribute leaves this out of the table, so selection lives in
        /// memory only and is false on any record read back from the database.
        /// </summary>
        [Ignore]
        public bool IsSelected
        {
            get => isSelected;
            set { if (isSelected != value) { isSelected = value; OnPropertyChanged(AlbumContentPropertyNames.IsSelected); } }
        }
        public string LocalThumbnailFilePath
        {
            get => localThumbnailUri;
            set { if (!string.Equals(localThumbnailUri, value, StringComparison.Ordinal)) { localThumbnailUri = value; OnPropertyChanged(AlbumContentPropertyNames.LocalThumbnailFilePath); } }
        }

        /// <summary>
        /// Orders items by ClientId alone, matching Equals, so sorting and equality agree; both
        /// branches return the same comparison result, which is 0 when the keys are equal. The
        /// other item must not be null, because its ClientId is read without a check.
        /// </summary>
        public int CompareTo(AlbumContent other)
        {
            var thisClientId = ClientId;
            var otherClientId = other.ClientId;

            if (thisClientId.CompareTo(otherClientId) == 0)
            {
                return 0;
            }

            return thisClientId.CompareTo(otherClientId);
        }

        /// <summary>
        /// A null argument or one that is not an AlbumContent becomes null and so yields false.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as AlbumContent);

        public bool Equals(AlbumContent other)
        {
            if (other is null)
            {
                return false;
            }

            // Equal ClientId means equal items regardless of Id, name, selection or any other
            // field.
            return ClientId == other.ClientId;
        }

        /// <summary>
        /// Uses the same key as Equals and CompareTo, so hash-based and sorted collections treat
        /// the same items as duplicates.
        /// </summary>
        public override int GetHashCode() => ClientId.GetHashCode();

        /// <summary>
        /// Flags the item for removal in place rather than deleting the row: it sets the inherited
        /// sync flags and IsDeleted, but leaves DeletedDateTime and DeletedByGlobalUserId as they
        /// were.
        /// </summary>
        public void MarkAsDeleted()
        {
            // Pending-send and send-error state are cleared first, so the item ends up flagged
            // only as pending deletion, not also as awaiting a send or showing a send error.
            IsPendingSend = false;
            HasSendError = false;

            IsPendingDelete = true;
            // IsDeleted raises its change notification only if it was false before; calling the
            // method twice leaves the same state.
            IsDeleted = true;
        }

        /// <summary>
        /// HasFlag is true only when every bit of requiredPermission is set: with bits 1 and 4 set
        /// (5), asking for 4 gives true, but asking for 6 gives false because bit 2 is missing;
        /// asking for a zero value always gives true.
        /// </summary>
        public bool HasEffectivePermission(AlbumContentsAuthorization requiredPermission) => ((AlbumContentsAuthorization)ActionAuthorization).HasFlag(requiredPermission);
    }
}
