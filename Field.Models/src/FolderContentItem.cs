/*
 * Holds one folder or document row for a project's document browser, kept in a SQLite table and
 * raising change notifications so bound views refresh. Static mappers build rows from two
 * navigation DTO shapes and from a Document, and CopyFrom refreshes an existing row in place from
 * a newer one. HasImportantChanges lets a caller decide whether a fresh copy differs enough to
 * matter. Identity is loose: Equals matches on a non-zero server Id or on ClientId, and CompareTo
 * orders folders ahead of documents and then by name. Permission checks read ActionAuthorization
 * as a set of flags.
 */
namespace Field.Models
{
    using Field.DTOs;
    using Field.Models.Enums;
    using Field.Models.Interfaces;
    using SQLite;
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Stored in the SQLite table named by the attribute; properties marked Ignore are kept in
    /// memory only and get no column.
    /// </summary>
    [Table("FolderContentItem")]
    public class FolderContentItem : OfflineModelBase, IEquatable<FolderContentItem>, IComparable<FolderContentItem>, IProjectItemModel, IAuthorizationModel<FolderContentAuthorizationType>
    {
        /// <summary>
        /// nameof yields the same string as the Table attribute, so queries built from this
        /// constant address the mapped table.
        /// </summary>
        public const string TableName = nameof(FolderContentItem);
        #region Properties

        /// <summary>
        /// Backing fields are hidden from the debugger so that inspecting an item shows each value
        /// once, through its property.
        /// </summary>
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
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long parentId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int objectTypeId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset? createdDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? createdBy;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset? modifiedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? modifiedBy;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid parentClientId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long? folderId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long? documentId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long fileSize;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long? currentVersionId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string annotations;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int currentVersionNumber;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? currentVersionCreatedBy;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset currentVersionCreatedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? folderTypeId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int commentCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long itemId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isDeleted;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isTrash;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool hasNameConflict;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid currentVersionClientId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string createdByName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string createdByCompanyName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string currentVersionCreatedByName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string currentVersionCreatedByCompanyName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string modifiedByName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string modifiedByCompanyName;

        /// <summary>
        /// Every setter here follows one pattern: it stores the value and raises a change
        /// notification only when the new value differs, so assigning the same value again is
        /// silent.
        /// </summary>
        public long Id { get { return this.id; } set { if (this.id != value) { this.id = value; this.OnPropertyChanged(nameof(Id)); } } }

        public int ActionAuthorization { get { return this.actionAuthorization; } set { if (this.actionAuthorization != value) { this.actionAuthorization = value; this.OnPropertyChanged(nameof(ActionAuthorization)); } } }

        public int EnterpriseId { get { return this.enterpriseId; } set { if (this.enterpriseId != value) { this.enterpriseId = value; this.OnPropertyChanged(nameof(EnterpriseId)); } } }

        public long BusinessUnitId { get { return this.businessUnitId; } set { if (this.businessUnitId != value) { this.businessUnitId = value; this.OnPropertyChanged(nameof(BusinessUnitId)); } } }

        public int ProjectId { get { return this.projectId; } set { if (this.projectId != value) { this.projectId = value; this.OnPropertyChanged(nameof(ProjectId)); } } }

        /// <summary>
        /// string.Equals compares ordinally and treats two nulls as equal, so null to null raises
        /// nothing while null to an empty string does.
        /// </summary>
        public string Name { get { return this.name; } set { if (!string.Equals(this.name, value)) { this.name = value; this.OnPropertyChanged(nameof(Name)); } } }

        public long ParentId { get { return this.parentId; } set { if (this.parentId != value) { this.parentId = value; this.OnPropertyChanged(nameof(ParentId)); } } }

        /// <summary>
        /// IsFolder is computed from this field, so its notification is raised as well; without it
        /// a view bound to IsFolder would keep showing the old answer.
        /// </summary>
        public int ObjectTypeId { get { return this.objectTypeId; } set { if (this.objectTypeId != value) { this.objectTypeId = value; this.OnPropertyChanged(nameof(IsFolder)); this.OnPropertyChanged(nameof(ObjectTypeId)); } } }

        public DateTimeOffset? CreatedDate { get { return this.createdDate; } set { if (!Nullable.Equals(this.createdDate, value)) { this.createdDate = value; this.OnPropertyChanged(nameof(CreatedDate)); } } }

        public Guid? CreatedBy { get { return this.createdBy; } set { if (!Nullable.Equals(this.createdBy, value)) { this.createdBy = value; this.OnPropertyChanged(nameof(CreatedBy)); } } }

        public DateTimeOffset? ModifiedDate { get { return this.modifiedDate; } set { if (!Nullable.Equals(this.modifiedDate, value)) { this.modifiedDate = value; this.OnPropertyChanged(nameof(ModifiedDate)); } } }

        public Guid? ModifiedBy { get { return this.modifiedBy; } set { if (!Nullable.Equals(this.modifiedBy, value)) { this.modifiedBy = value; this.OnPropertyChanged(nameof(ModifiedBy)); } } }

        public Guid ParentClientId { get { return this.parentClientId; } set { if (this.parentClientId != value) { this.parentClientId = value; this.OnPropertyChanged(nameof(ParentClientId)); } } }

        public long? FolderId { get { return this.folderId; } set { if (this.folderId != value) { this.folderId = value; this.OnPropertyChanged(nameof(FolderId)); } } }

        public long? DocumentId { get { return this.documentId; } set { if (!Nullable.Equals(this.documentId, value)) { this.documentId = value; this.OnPropertyChanged(nameof(DocumentId)); } } }

        public long FileSize { get { return this.fileSize; } set { if (this.fileSize != value) { this.fileSize = value; this.OnPropertyChanged(nameof(FileSize)); } } }

        public long? CurrentVersionId { get { return this.currentVersionId; } set { if (!Nullable.Equals(this.currentVersionId, value)) { this.currentVersionId = value; this.OnPropertyChanged(nameof(CurrentVersionId)); } } }

        public string Annotations { get { return this.annotations; } set { if (!string.Equals(this.annotations, value)) { this.annotations = value; this.OnPropertyChanged(nameof(Annotations)); } } }

        public int CurrentVersionNumber { get { return this.currentVersionNumber; } set { if (this.currentVersionNumber != value) { this.currentVersionNumber = value; this.OnPropertyChanged(nameof(CurrentVersionNumber)); } } }

        public Guid? CurrentVersionCreatedBy { get { return this.currentVersionCreatedBy; } set { if (!Nullable.Equals(this.currentVersionCreatedBy, value)) { this.currentVersionCreatedBy = value; this.OnPropertyChanged(nameof(CurrentVersionCreatedBy)); } } }

        /// <summary>
        /// DateTimeOffset.Equals compares instants, so the same moment written with a different
        /// offset counts as unchanged and raises nothing.
        /// </summary>
        public DateTimeOffset CurrentVersionCreatedDate { get { return this.currentVersionCreatedDate; } set { if (!DateTimeOffset.Equals(this.currentVersionCreatedDate, value)) { this.currentVersionCreatedDate = value; this.OnPropertyChanged(nameof(CurrentVersionCreatedDate)); } } }

        /// <summary>
        /// Raw persisted column behind FolderType; the enum view is derived from it, so both names
        /// are announced on every change.
        /// </summary>
        public int? FolderTypeId
        {
            get => this.folderTypeId;
            set
            {
                if (!Nullable.Equals(this.folderTypeId, value))
                {
                    this.folderTypeId = value;
                    this.OnPropertyChanged(nameof(FolderType));
                    this.OnPropertyChanged(nameof(FolderTypeId));
                }
            }
        }

        /// <summary>
        /// Not stored; it reads and writes through FolderTypeId, which is the persisted column.
        /// </summary>
        [Ignore]
        public FolderType? FolderType
        {
            // The int is cast to the enum without checking that it is a defined member, so an
            // unknown id from the server comes back as an unnamed enum value rather than null.
            get => (this.FolderTypeId is int folderType) ? (FolderType)folderType : (FolderType?)null;
            set
            {
                if (!Nullable.Equals(this.FolderType, value))
                {
                    // Assigning FolderTypeId stores the value and already announces both
                    // FolderType and FolderTypeId; a null enum gives a null id.
                    this.FolderTypeId = (int?)value;
                    this.OnPropertyChanged(nameof(FolderType));
                }
            }
        }

        public int CommentCount { get { return this.commentCount; } set { if (this.commentCount != value) { this.commentCount = value; this.OnPropertyChanged(nameof(CommentCount)); } } }

        public long ItemId { get { return this.itemId; } set { if (this.itemId != value) { this.itemId = value; this.OnPropertyChanged(nameof(ItemId)); } } }

        public bool IsDeleted { get { return this.isDeleted; } set { if (this.isDeleted != value) { this.isDeleted = value; this.OnPropertyChanged(nameof(IsDeleted)); } } }

        public bool IsTrash { get { return this.isTrash; } set { if (this.isTrash != value) { this.isTrash = value; this.OnPropertyChanged(nameof(IsTrash)); } } }

        public bool HasNameConflict { get { return this.hasNameConflict; } set { if (this.hasNameConflict != value) { this.hasNameConflict = value; this.OnPropertyChanged(nameof(HasNameConflict)); } } }

        public Guid CurrentVersionClientId { get { return this.currentVersionClientId; } set { if (this.currentVersionClientId != value) { this.currentVersionClientId = value; this.OnPropertyChanged(nameof(CurrentVersionClientId)); } } }

        /// <summary>
        /// The six name and company properties are Ignore, so they exist only in memory; a row read
        /// back from the database has them empty until they are set again.
        /// </summary>
        [Ignore]
        public string CreatedByName { get { return this.createdByName; } set { if (!string.Equals(this.createdByName, value)) { this.createdByName = value; this.OnPropertyChanged(nameof(CreatedByName)); } } }

        [Ignore]
        public string CreatedByCompanyName { get { return this.createdByCompanyName; } set { if (!string.Equals(this.createdByCompanyName, value)) { this.createdByCompanyName = value; this.OnPropertyChanged(nameof(CreatedByCompanyName)); } } }

        [Ignore]
        public string CurrentVersionCreatedByName { get { return this.currentVersionCreatedByName; } set { if (!string.Equals(this.currentVersionCreatedByName, value)) { this.currentVersionCreatedByName = value; this.OnPropertyChanged(nameof(CurrentVersionCreatedByName)); } } }

        [Ignore]
        public string CurrentVersionCreatedByCompanyName { get { return this.currentVersionCreatedByCompanyName; } set { if (!string.Equals(this.currentVersionCreatedByCompanyName, value)) { this.currentVersionCreatedByCompanyName = value; this.OnPropertyChanged(nameof(CurrentVersionCreatedByCompanyName)); } } }

        [Ignore]
        public string ModifiedByName { get { return this.modifiedByName; } set { if (!string.Equals(this.modifiedByName, value)) { this.modifiedByName = value; this.OnPropertyChanged(nameof(ModifiedByName)); } } }

        [Ignore]
        public string ModifiedByCompanyName { get { return this.modifiedByCompanyName; } set { if (!string.Equals(this.modifiedByCompanyName, value)) { this.modifiedByCompanyName = value; this.OnPropertyChanged(nameof(ModifiedByCompanyName)); } } }

        /// <summary>
        /// Not stored; recomputed on each read from ObjectTypeId, which is why that setter raises
        /// IsFolder.
        /// </summary>
        [Ignore]
        public bool IsFolder => this.ObjectTypeId == (int)DocControlObjectType.FOLDERS;

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Compares only the listed fields, so a difference in CommentCount, ActionAuthorization,
        /// IsDeleted or IsTrash alone returns false. Nullable fields compare with lifted operators:
        /// null against null is equal, null against a value is a change.
        /// </summary>
        public static bool HasImportantChanges(FolderContentItem current, FolderContentItem other)
        {
            // String != is an ordinal value comparison, so a rename that only changes letter case
            // still counts as a change.
            return current.Name != other.Name
                || current.ModifiedDate != other.ModifiedDate
                || current.FileSize != other.FileSize
                || current.FolderTypeId != other.FolderTypeId
                || current.IsPendingSend != other.IsPendingSend
                || current.IsPendingDelete != other.IsPendingDelete
                || current.HasSendError != other.HasSendError;
        }

        /// <summary>
        /// Maps {NavigationGridItemDto -> FolderContentItem}
        /// </summary>
        public static FolderContentItem MapFromDto(NavigationGridItemDto dto)
        {
            // ItemId takes FolderId or DocumentId when either is set and falls back to the row Id;
            // FolderTypeId comes from the DTO's ItemTypeId. ParentClientId, CurrentVersionClientId
            // and Annotations are left at their defaults.
            return new FolderContentItem
            {
                Id = dto.Id,
                EnterpriseId = dto.EnterpriseId,
                BusinessUnitId = dto.BusinessUnitId,
                ProjectId = dto.ProjectId,
                ActionAuthorization = dto.ActionAuthorization,
                Name = dto.Name,
                ParentId = dto.ParentId,
                ObjectTypeId = dto.ObjectTypeId,
                CreatedDate = dto.CreatedDateTime,
                CreatedBy = dto.CreatedByGlobalUserId,
                ModifiedDate = dto.UpdatedDateTime,
                ModifiedBy = dto.UpdatedByGlobalUserId,
                FolderId = dto.FolderId,
                DocumentId = dto.DocumentId,
                FileSize = dto.FileSize,
                CurrentVersionId = dto.CurrentVersionId,
                CurrentVersionNumber = dto.CurrentVersionNumber,
                CurrentVersionCreatedBy = dto.CurrentVersionCreatedByGlobalUserId,
                CurrentVersionCreatedDate = dto.CurrentVersionCreatedDateTime,
                FolderTypeId = dto.ItemTypeId,
                CommentCount = dto.CommentCount,
                ItemId = SetItemID(dto.FolderId, dto.DocumentId, dto.Id),
                ClientId = GetOrCreateClientId(dto.ClientId),
                IsDeleted = dto.IsDeleted,
                IsTrash = dto.IsTrash,
            };
        }

        /// <summary>
        /// Map(ProjectDocumentsNavigationItemDto -> FolderContentItem)
        /// </summary>
        public static FolderContentItem FolderMetaDataDtoToFolderContent(
            ProjectDocumentsNavigationItemDto dto)
        {
            // Id and ObjectTypeId are not set, so Id stays 0 and Equals can match this row only
            // through ClientId. The cast of ParentId requires the DTO to carry a value. FolderType
            // is parsed by name with Enum.TryParse, which also accepts a numeric string; text that
            // parses to nothing yields null.
            return new FolderContentItem
            {
                ActionAuthorization = dto.ActionAuthorization,
                Name = dto.Name,
                ParentId = (long)dto.ParentId!,
                CreatedDate = dto.CreatedDateTime,
                CreatedBy = dto.CreatedByGlobalUserId,
                ModifiedDate = dto.UpdatedDateTime,
                ModifiedBy = dto.UpdatedByGlobalUserId,
                FolderId = dto.Id,
                FolderType = Enum.TryParse(dto.FolderType, out FolderType folderType) ? folderType : (FolderType?)null,
                ItemId = dto.Id,
                ClientId = GetOrCreateClientId(dto.ClientId),
                IsDeleted = dto.IsDeleted,
                IsTrash = dto.IsTrash,
            };
        }

        /// <summary>
        /// Builds a document row from a local Document and carries its pending-send, pending-delete
        /// and send-error states so the list can show sync status. ItemId and DocumentId both take
        /// document.Id, and CurrentVersionClientId falls back to the document's ClientId through
        /// SetVersionId. document.CurrentVersion must be non-null because FileSize is read from it.
        /// ObjectTypeId is not set and keeps its default.
        /// </summary>
        public static FolderContentItem DocumentToFolderContent(Document document)
        {
            return new FolderContentItem
            {
                Id = document.Id,
                ActionAuthorization = document.ActionAuthorization,
                Name = document.Name,
                ParentId = document.ParentId,
                ParentClientId = document.ParentClientId,
                CreatedDate = document.CreatedDateTime,
                EnterpriseId = (int)document.EnterpriseId,
                BusinessUnitId = (int)document.BusinessUnitId,
                ProjectId = (int)document.ProjectId,
                ClientId = GetOrCreateClientId(document.ClientId), // required for clientid for primary key
                ItemId = document.Id,
                DocumentId = document.Id,
                CurrentVersionClientId = SetVersionId(document.CurrentVersionClientId, document.ClientId),
                CurrentVersionId = document.CurrentVersionId,
                IsDeleted = document.IsDeleted,
                IsTrash = document.IsTrash,
                HasSendError = document.HasSendError,
                IsPendingDelete = document.IsPendingDelete,
                FileSize = document.CurrentVersion.FileSize,
                ModifiedBy = document.ModifiedByUserId,
                ModifiedDate = document.ModifiedDate,
                IsPendingSend = document.IsPendingSend,
            };
        }

        /// <summary>
        /// Maps {FolderContentItem -> ProjectDocumentsNavigationItemDto}
        /// </summary>
        public static ProjectDocumentsNavigationItemDto MapToDto(FolderContentItem folder)
        {
            // Only Id is filled, and it comes from ItemId, which holds the folder or document id
            // rather than the row Id.
            return new ProjectDocumentsNavigationItemDto
            {
                Id = folder.ItemId
            };
        }

        /// <summary>
        /// Overwrites this row with another's values but leaves Id, EnterpriseId, BusinessUnitId,
        /// Annotations, IsDeleted and IsTrash as they are. Since every setter checks for a change,
        /// only fields that actually differ raise notifications, so a bound view redraws just
        /// those.
        /// </summary>
        public void CopyFrom(FolderContentItem copy)
        {
            ActionAuthorization = copy.ActionAuthorization;
            Name = copy.Name;
            ParentId = copy.ParentId;
            // Copying ObjectTypeId also raises IsFolder when the kind of item changes.
            ObjectTypeId = copy.ObjectTypeId;

            CreatedDate = copy.CreatedDate;
            CreatedBy = copy.CreatedBy;
            CreatedByName = copy.CreatedByName;
            CreatedByCompanyName = copy.CreatedByCompanyName;

            ModifiedDate = copy.ModifiedDate;
            ModifiedBy = copy.ModifiedBy;
            ModifiedByName = copy.ModifiedByName;
            ModifiedByCompanyName = copy.ModifiedByCompanyName;

            FolderId = copy.FolderId;
            DocumentId = copy.DocumentId;
            FileSize = copy.FileSize;
            CurrentVersionId = copy.CurrentVersionId;
            CurrentVersionClientId = copy.CurrentVersionClientId;
            CurrentVersionNumber = copy.CurrentVersionNumber;
            CurrentVersionCreatedBy = copy.CurrentVersionCreatedBy;
            CurrentVersionCreatedByName = copy.CurrentVersionCreatedByName;
            CurrentVersionCreatedByCompanyName = copy.CurrentVersionCreatedByCompanyName;
            CurrentVersionCreatedDate = copy.CurrentVersionCreatedDate;
            // FolderTypeId is copied, which also updates and announces FolderType, so FolderType
            // needs no line of its own.
            FolderTypeId = copy.FolderTypeId;
            CommentCount = copy.CommentCount;
            ItemId = copy.ItemId;
            ClientId = copy.ClientId;
            ProjectId = copy.ProjectId;
            ParentClientId = copy.ParentClientId;

            // Sync state is copied too, so a refreshed row shows whether the newer copy still
            // awaits sending or failed to send.
            IsPendingSend = copy.IsPendingSend;
            IsPendingDelete = copy.IsPendingDelete;
            HasSendError = copy.HasSendError;
            HasNameConflict = copy.HasNameConflict;
        }

        /// <summary>
        /// Set ItemID
        /// Only one of {FolderId or DocumentId} will always be null
        /// </summary>
        public static long SetItemID(long? folderId, long? documentId, long dtoId)
        {
            // The folder id wins when both are set. Example: folderId null, documentId 42, dtoId 7
            // gives 42; folderId 5 with documentId 42 gives 5; both null gives 7.
            // documentId!.Value is reached only when folderId is null, and the HasValue test then
            // guarantees documentId has a value.
            return folderId.HasValue || documentId.HasValue
                ? (folderId ?? documentId!.Value)
                : dtoId;
        }

        /// <summary>
        /// Sets version id to the client id if the current dto version id comes back as empty
        /// </summary>
        /// <param name="currentVersionId"></param>
        /// <returns>A GUID that can be used in an ID when saving to DB</returns>
        public static Guid SetVersionId(Guid currentVersionId, Guid clientId)
        {
            // An empty currentVersionId returns clientId instead; any other id is returned
            // unchanged.
            return currentVersionId == Guid.Empty ? clientId : currentVersionId;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Any object that is not a FolderContentItem, null included, is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is FolderContentItem item && Equals(item);
        }

        public bool Equals(FolderContentItem other)
        {
            // Two rows match when they share a non-zero Id or the same ClientId. Example: Ids 10
            // and 10 with different ClientIds are equal; Ids 0 and 0 are equal only if their
            // ClientIds match, because 0 is excluded from the Id test. The relation is not
            // transitive: A can equal B by Id and B equal C by ClientId while A and C differ.
            return (this.Id != 0 && this.Id == other.Id) || this.ClientId == other.ClientId;
        }

        public override int GetHashCode()
        {
            // Equals can match on either Id or ClientId, so no single field is shared by every
            // pair of equal items; all items therefore hash alike.
            return 0;
        }

        public override string ToString()
        {
            return $"{this.ClientId} : {this.Name}";
        }

        /// <summary>
        /// Folders sort before documents; within the same kind, names are ordered with
        /// string.CompareTo, which is culture-sensitive. Example: a folder named Zeta comes before
        /// a document named Alpha, while two documents are ordered by name under the current
        /// culture.
        /// </summary>
        public int CompareTo(FolderContentItem other)
        {
            if (this.IsFolder
                && !other.IsFolder)
            {
                return -1;
            }
            else if (!this.IsFolder
                && other.IsFolder)
            {
                return 1;
            }
            else // same type, sort by name
            {
                return this.Name.CompareTo(other.Name);
            }
        }

        public bool HasEffectivePermission(FolderContentAuthorizationType requiredPermission)
        {
            // HasFlag is true only when every bit of requiredPermission is also set in
            // ActionAuthorization, so asking for a combination of permissions requires all of
            // them. ActionAuthorization is stored as a plain int and cast to the flags enum on
            // each call.
            return ((FolderContentAuthorizationType)this.ActionAuthorization).HasFlag(requiredPermission);
        }

        #endregion
    }
}
