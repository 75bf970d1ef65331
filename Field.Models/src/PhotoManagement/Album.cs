/*
 * Defines the persisted album record as a SQLite-mapped model. Each property stores into a hidden
 * backing field and raises a change notification through the inherited OnPropertyChanged, keyed by
 * a name from AlbumPropertyNames, but only when the new value differs. The record carries project
 * scoping, a parent link and a child flag, an album type, soft-delete fields and created/updated
 * audit fields. Equality and hashing use the inherited ClientId alone, so Id, name and every other
 * field play no part in matching two albums.
 */
using Field.Models.Interfaces;
using SQLite;
using System;
using System.Diagnostics;

namespace Field.Models.PhotoManagement
{
    /// <summary>
    /// The attribute binds the class to the table named by TableName, so renaming the constant
    /// changes which table sqlite-net reads and writes.
    /// </summary>
    [TableAttribute(Album.TableName)]
    public class Album : OfflineModelBase, IEquatable<Album>, IProjectItemModel, IAuditedModel
    {
        public const string TableName = "Album";
        /// <summary>
        /// Each backing field is hidden from the debugger so watch windows show only the
        /// properties; writing a field directly instead of through its setter raises no change
        /// notification.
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
        private bool hasChildren;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ObjectType objectTypeId;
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

        public long Id
        {
            get => id;
            // Every setter follows this shape: compare, assign, then notify, so setting the same
            // value twice in a row raises one notification, not two.
            set { if (id != value) { id = value; OnPropertyChanged(AlbumPropertyNames.Id); } }
        }
        public int ActionAuthorization
        {
            get => actionAuthorization;
            set { if (actionAuthorization != value) { actionAuthorization = value; OnPropertyChanged(AlbumPropertyNames.ActionAuthorization); } }
        }
        public int EnterpriseId
        {
            get => enterpriseId;
            set { if (enterpriseId != value) { enterpriseId = value; OnPropertyChanged(AlbumPropertyNames.EnterpriseId); } }
        }
        public long BusinessUnitId
        {
            get => businessUnitId;
            set { if (businessUnitId != value) { businessUnitId = value; OnPropertyChanged(AlbumPropertyNames.BusinessUnitId); } }
        }
        public int ProjectId
        {
            get => projectId;
            set { if (projectId != value) { projectId = value; OnPropertyChanged(AlbumPropertyNames.ProjectId); } }
        }
        public string Name
        {
            get => name;
            // Ordinal comparison means names differing only in case, such as "Site" and "site",
            // count as a change and raise a notification; null to null does not.
            set { if (!string.Equals(name, value, StringComparison.Ordinal)) { name = value; OnPropertyChanged(AlbumPropertyNames.Name); } }
        }
        public long ParentId
        {
            get => parentId;
            set { if (parentId != value) { parentId = value; OnPropertyChanged(AlbumPropertyNames.ParentId); } }
        }
        public bool HasChildren
        {
            get => hasChildren;
            set { if (hasChildren != value) { hasChildren = value; OnPropertyChanged(AlbumPropertyNames.HasChildren); } }
        }
        public ObjectType ObjectTypeId
        {
            get => objectTypeId;
            set { if (objectTypeId != value) { objectTypeId = value; OnPropertyChanged(AlbumPropertyNames.ObjectTypeId); } }
        }
        public AlbumType AlbumType
        {
            get => albumType;
            set { if (albumType != value) { albumType = value; OnPropertyChanged(AlbumPropertyNames.AlbumType); } }
        }
        public bool IsDeleted
        {
            get => isDeleted;
            set { if (isDeleted != value) { isDeleted = value; OnPropertyChanged(AlbumPropertyNames.IsDeleted); } }
        }
        public Guid? DeletedByGlobalUserId
        {
            get => deletedByGlobalUserId;
            // For nullable types the comparison goes through the getter and uses lifted equality,
            // so null to null is no change, while null to a value or a value to null is one.
            set { if (DeletedByGlobalUserId != value) { deletedByGlobalUserId = value; OnPropertyChanged(AlbumPropertyNames.DeletedByGlobalUserId); } }
        }
        public DateTimeOffset? DeletedDateTime
        {
            get => deletedDateTime;
            set { if (DeletedDateTime != value) { deletedDateTime = value; OnPropertyChanged(AlbumPropertyNames.DeletedDateTime); } }
        }
        public Guid? UpdatedByGlobalUserId
        {
            get => updatedByGlobalUserId;
            set { if (UpdatedByGlobalUserId != value) { updatedByGlobalUserId = value; OnPropertyChanged(AlbumPropertyNames.UpdatedByGlobalUserId); } }
        }
        public DateTimeOffset? UpdatedDateTime
        {
            get => updatedDateTime;
            set { if (UpdatedDateTime != value) { updatedDateTime = value; OnPropertyChanged(AlbumPropertyNames.UpdatedDateTime); } }
        }
        public Guid? CreatedByGlobalUserId
        {
            get => createdByGlobalUserId;
            set { if (CreatedByGlobalUserId != value) { createdByGlobalUserId = value; OnPropertyChanged(AlbumPropertyNames.CreatedByGlobalUserId); } }
        }
        public DateTimeOffset? CreatedDateTime
        {
            get => createdDateTime;
            set { if (CreatedDateTime != value) { createdDateTime = value; OnPropertyChanged(AlbumPropertyNames.CreatedDateTime); } }
        }

        /// <summary>
        /// Any object that is not an Album, including null, becomes null here and so compares
        /// unequal.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as Album);

        public bool Equals(Album other)
        {
            if (other is null)
            {
                return false;
            }

            // Only ClientId decides equality, so two instances match even when their Id or any
            // other property differs.
            return ClientId == other.ClientId;
        }

        /// <summary>
        /// Hashes the same single key Equals uses, keeping hash sets and dictionaries consistent
        /// with equality; an album whose ClientId changed after insertion into one would no longer
        /// be found there.
        /// </summary>
        public override int GetHashCode() => ClientId.GetHashCode();
    }
}
