using Field.DTOs;
using Field.Models.Enums;
using Field.Models.Interfaces;
using System;
using System.Diagnostics;
using SQLite;

namespace Field.Models
{
    /// <summary>
    /// Defines the <see cref="Document" />
    /// </summary>
    [Table("Document")]
    public class Document : OfflineModelBase, IProjectItemModel
    {
        /// <summary>
        /// Defines the TableName
        /// </summary>
        public const string TableName = "Document";

        /// <summary>
        /// Defines the id
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long id;

        /// <summary>
        /// Defines the actionAuthorization
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int actionAuthorization;

        /// <summary>
        /// Defines the enterpriseId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long enterpriseId;

        /// <summary>
        /// Defines the businessUnitId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long businessUnitId;

        /// <summary>
        /// Defines the projectId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long projectId;

        /// <summary>
        /// Defines the parentId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long parentId;

        /// <summary>
        /// Defines the name
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;

        /// <summary>
        /// Defines the status
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string status;

        /// <summary>
        /// Defines the parentClientId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid parentClientId;

        /// <summary>
        /// Defines the createdDateTime
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset? createdDateTime;

        /// <summary>
        /// Defines the createdByUserId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? createdByUserId;

        /// <summary>
        /// Defines the modifiedDate
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset? modifiedDate;

        /// <summary>
        /// Defines the modifiedByUserId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? modifiedByUserId;

        /// <summary>
        /// Defines the currentVersionId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long? currentVersionId;

        /// <summary>
        /// Defines the currentVersionClientId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid currentVersionClientId;

        /// <summary>
        /// Defines the currentVersion
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DocumentVersion currentVersion;

        /// <summary>
        /// Defines the isDeleted
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isDeleted;

        /// <summary>
        /// Defines the isTrash
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isTrash;

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        public long Id
        {
            get { return this.id; }
            set
            {
                // Each setter returns early when the value is unchanged, so a notification is
                // raised only for a real change and binding loops cannot feed themselves.
                if (this.id == value)
                    return;
                this.id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        /// <summary>
        /// Gets or sets the ActionAuthorization
        /// </summary>
        public int ActionAuthorization
        {
            get
            {
                return actionAuthorization;
            }
            set
            {
                // The stored value is a bit set, read through HasEffectivePermission, so any
                // combination of flags is kept as one integer.
                if (actionAuthorization == value)
                    return;

                actionAuthorization = value;
                OnPropertyChanged(nameof(ActionAuthorization));
            }
        }

        /// <summary>
        /// Gets or sets the EnterpriseId
        /// </summary>
        public long EnterpriseId
        {
            get { return this.enterpriseId; }
            set
            {
                if (this.enterpriseId == value)
                    return;
                this.enterpriseId = value;
                OnPropertyChanged(nameof(EnterpriseId));
            }
        }

        /// <summary>
        /// Gets or sets the BusinessUnitId
        /// </summary>
        public long BusinessUnitId
        {
            get { return this.businessUnitId; }
            set
            {
                if (this.businessUnitId == value)
                    return;
                this.businessUnitId = value;
                OnPropertyChanged(nameof(BusinessUnitId));
            }
        }

        /// <summary>
        /// Gets or sets the ProjectId
        /// </summary>
        public long ProjectId
        {
            get { return this.projectId; }
            set
            {
                if (this.projectId == value)
                    return;
                this.projectId = value;
                OnPropertyChanged(nameof(ProjectId));
            }
        }

        /// <summary>
        /// Gets or sets the ParentId
        /// </summary>
        public long ParentId
        {
            get { return this.parentId; }
            set
            {
                if (this.parentId == value)
                    return;
                this.parentId = value;
                OnPropertyChanged(nameof(ParentId));
            }
        }

        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                // Names are compared exactly, so renaming "Report" to "REPORT" stores the new
                // spelling and raises a notification.
                if (string.Equals(this.name, value, StringComparison.Ordinal))
                    return;
                this.name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Gets or sets the Status
        /// </summary>
        public string Status
        {
            get { return this.status; }
            set
            {
                // Status is compared without regard to case, so "active" replacing "Active" leaves
                // the stored text unchanged.
                if (string.Equals(this.status, value, StringComparison.OrdinalIgnoreCase))
                    return;
                this.status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        /// <summary>
        /// Gets or sets the ParentClientId
        /// </summary>
        public Guid ParentClientId
        {
            get { return this.parentClientId; }
            set
            {
                if (this.parentClientId == value)
                    return;
                this.parentClientId = value;
                OnPropertyChanged(nameof(ParentClientId));
            }
        }

        /// <summary>
        /// Gets or sets the CreatedDateTime
        /// </summary>
        public DateTimeOffset? CreatedDateTime
        {
            get { return this.createdDateTime; }
            set
            {
                // Nullable comparison lifts over null: null equals null and null never equals a
                // value, so clearing a set date still notifies.
                if (this.CreatedDateTime == value)
                    return;
                this.createdDateTime = value;
                OnPropertyChanged(nameof(CreatedDateTime));
            }
        }

        /// <summary>
        /// Gets or sets the CreatedByUserId
        /// </summary>
        public Guid? CreatedByUserId
        {
            get { return this.createdByUserId; }
            set
            {
                if (this.CreatedByUserId == value)
                    return;
                this.createdByUserId = value;
                OnPropertyChanged(nameof(CreatedByUserId));
            }
        }

        /// <summary>
        /// Gets or sets the ModifiedDate
        /// </summary>
        public DateTimeOffset? ModifiedDate
        {
            get { return this.modifiedDate; }
            set
            {
                if (this.ModifiedDate == value)
                    return;
                this.modifiedDate = value;
                OnPropertyChanged(nameof(ModifiedDate));
            }
        }

        /// <summary>
        /// Gets or sets the ModifiedByUserId
        /// </summary>
        public Guid? ModifiedByUserId
        {
            get { return this.modifiedByUserId; }
            set
            {
                if (this.ModifiedByUserId == value)
                    return;
                this.modifiedByUserId = value;
                OnPropertyChanged(nameof(ModifiedByUserId));
            }
        }

        /// <summary>
        /// Gets or sets the CurrentVersionId
        /// </summary>
        public long? CurrentVersionId
        {
            get { return this.currentVersionId; }
            set
            {
                if (this.CurrentVersionId == value)
                    return;
                this.currentVersionId = value;
                OnPropertyChanged(nameof(CurrentVersionId));
            }
        }

        /// <summary>
        /// Gets or sets the CurrentVersionClientId
        /// </summary>
        public Guid CurrentVersionClientId
        {
            get { return this.currentVersionClientId; }
            set
            {
                if (this.currentVersionClientId == value)
                    return;
                this.currentVersionClientId = value;
                OnPropertyChanged(nameof(CurrentVersionClientId));
            }
        }

        /// <summary>
        /// Gets or sets the CurrentVersion
        /// </summary>
        [Ignore]
        public DocumentVersion CurrentVersion
        {
            get { return this.currentVersion; }
            set
            {
                // Equals is the static object.Equals, which handles a null on either side; two
                // separate instances notify unless DocumentVersion overrides equality.
                if (Equals(this.currentVersion, value))
                    return;
                this.currentVersion = value;
                OnPropertyChanged(nameof(CurrentVersion));
            }
        }

        /// <summary>
        /// Gets or sets the EnterpriseId
        /// </summary>
        /// <remarks>
        /// Required for IProjectItemModel
        /// </remarks>
        [Ignore]
        int IProjectItemModel.EnterpriseId
        {
            // The cast drops the upper bits, so an identifier above int.MaxValue reads back as a
            // different, possibly negative, number through the interface.
            get { return (int)EnterpriseId; }
            set
            {
                // The int widens to long before the comparison, and the write goes through the
                // long property, which raises its own EnterpriseId notification as well.
                if (EnterpriseId == value)
                    return;
                EnterpriseId = value;
                // The name raised here is Enterprise, not EnterpriseId, so listeners bound to the
                // interface property hear that name.
                OnPropertyChanged(nameof(Enterprise));
            }
        }

        /// <summary>
        /// Gets or sets the ProjectId
        /// </summary>
        /// <remarks>
        /// Required for IProjectItemModel
        /// </remarks>
        [Ignore]
        int IProjectItemModel.ProjectId
        {
            // As with EnterpriseId, the cast to int truncates identifiers that do not fit in 32
            // bits.
            get { return (int)ProjectId; }
            set
            {
                if (ProjectId == value)
                    return;
                ProjectId = value;
                // Listeners hear the name Project here, in addition to the ProjectId notification
                // raised by the long setter.
                OnPropertyChanged(nameof(Project));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsDeleted
        /// </summary>
        public bool IsDeleted
        {
            get { return this.isDeleted; }
            set
            {
                if (this.isDeleted == value)
                    return;
                this.isDeleted = value;
                OnPropertyChanged(nameof(IsDeleted));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsTrash
        /// </summary>
        public bool IsTrash
        {
            get { return this.isTrash; }
            set
            {
                if (this.isTrash == value)
                    return;
                this.isTrash = value;
                OnPropertyChanged(nameof(IsTrash));
            }
        }

        /// <summary>
        /// The MapFromDto
        /// </summary>
        /// <param name="dto">The <see cref="DocumentDto"/></param>
        /// <returns>The <see cref="Document"/></returns>
        public static Document MapFromDto(DocumentDto dto)
        {
            // ParentClientId and the current version fields are not set here; they keep their
            // defaults, Guid.Empty and null, until something else fills them.
            return new Document
            {
                Id = dto.Id,
                EnterpriseId = dto.EnterpriseId,
                BusinessUnitId = dto.BusinessUnitId,
                ProjectId = dto.ProjectId,
                ParentId = dto.ParentId,
                Name = dto.Name,
                Status = dto.Status,
                CreatedByUserId = dto.CreatedByGlobalUserId,
                CreatedDateTime = dto.CreatedDateTime,
                ModifiedByUserId = dto.UpdatedByGlobalUserId,
                ModifiedDate = dto.UpdatedDateTime,

                ClientId = ModelBase.GetOrCreateClientId(dto.ClientId),

                ActionAuthorization = dto.ActionAuthorization,
                IsDeleted = dto.IsDeleted,
                IsTrash = dto.IsTrash
            };
        }

        /// <summary>
        /// The MapFromDto
        /// </summary>
        /// <param name="dto">The <see cref="ExpandedDocumentDto"/></param>
        /// <returns>The <see cref="Document"/></returns>
        public static Document MapFromDto(ExpandedDocumentDto dto)
        {
            // The expanded transfer object is mapped through the plain overload first, so both
            // paths fill the shared fields the same way.
            var doc = MapFromDto((DocumentDto)dto);

            // The current version must be mapped before its Id and ClientId are read; a null
            // CurrentVersion in the transfer object would fail on the next line.
            doc.CurrentVersion = DocumentVersion.MapFromDto(dto.CurrentVersion);
            doc.CurrentVersionId = doc.CurrentVersion.Id;
            doc.CurrentVersionClientId = doc.CurrentVersion.ClientId;

            return doc;
        }

        /// <summary>
        /// The MapToDto
        /// </summary>
        /// <param name="doc">The <see cref="Document"/></param>
        /// <returns>The <see cref="DocumentDto"/></returns>
        public static DocumentDto MapToDto(Document doc)
        {
            // Only identity, naming and audit fields go out; ActionAuthorization, IsDeleted,
            // IsTrash and the version links stay local.
            return new DocumentDto
            {
                Id = doc.Id,
                EnterpriseId = doc.EnterpriseId,
                BusinessUnitId = doc.BusinessUnitId,
                ProjectId = doc.ProjectId,
                ParentId = doc.ParentId,
                Name = doc.Name,
                Status = doc.Status,
                CreatedByGlobalUserId = doc.CreatedByUserId,
                CreatedDateTime = doc.CreatedDateTime,
                UpdatedByGlobalUserId = doc.ModifiedByUserId,
                UpdatedDateTime = doc.ModifiedDate,

                ClientId = doc.ClientId
            };
        }

        /// <summary>
        /// The Copy
        /// </summary>
        /// <param name="other">The <see cref="Document"/></param>
        public void Copy(Document other)
        {
            // Every assignment goes through its setter, so each field that differs raises its own
            // change notification and equal ones stay silent.
            Id = other.Id;
            EnterpriseId = other.EnterpriseId;
            BusinessUnitId = other.BusinessUnitId;
            ProjectId = other.ProjectId;
            ParentId = other.ParentId;
            ParentClientId = other.ParentClientId;
            Name = other.Name;
            Status = other.Status;
            CreatedByUserId = other.CreatedByUserId;
            CreatedDateTime = other.CreatedDateTime;
            ModifiedByUserId = other.ModifiedByUserId;
            ModifiedDate = other.ModifiedDate;

            // The version instance is shared with the source, not cloned, so changes made through
            // one document show in the other.
            CurrentVersion = other.CurrentVersion;
            CurrentVersionId = other.CurrentVersionId;
            CurrentVersionClientId = other.CurrentVersionClientId;

            // Sync flags are copied last, after the data fields they describe.
            CopySyncState(other);
        }

        /// <summary>
        /// The FolderContentItemToDocument
        /// </summary>
        /// <param name="contentItem">The <see cref="FolderContentItem"/></param>
        /// <returns>The <see cref="Document"/></returns>
        public static Document FolderContentItemToDocument(FolderContentItem contentItem)
        {
            // A folder listing item carries no status, audit or version data, so those fields stay
            // at their defaults on the new document.
            return new Document
            {
                Id = contentItem.Id,
                EnterpriseId = contentItem.EnterpriseId,
                BusinessUnitId = contentItem.BusinessUnitId,
                ProjectId = contentItem.ProjectId,
                ParentId = contentItem.ParentId,
                Name = contentItem.Name,

                ClientId = ModelBase.GetOrCreateClientId(contentItem.ClientId),

                ActionAuthorization = contentItem.ActionAuthorization,
                IsDeleted = contentItem.IsDeleted,
                IsTrash = contentItem.IsTrash
            };
        }

        /// <summary>
        /// The HasEffectivePermission
        /// </summary>
        /// <param name="requiredPermission">The <see cref="DocumentAuthorizationType"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool HasEffectivePermission(DocumentAuthorizationType requiredPermission)
        {
            // HasFlag is true only when every bit of the requested value is set; a request of zero
            // always returns true.
            return ((DocumentAuthorizationType)ActionAuthorization).HasFlag(requiredPermission);
        }

        /// <summary>
        /// The MarkAsDeleted
        /// </summary>
        public void MarkAsDeleted()
        {
            // The pending and error flags are cleared before IsDeleted is set, so a deleted record
            // is never left queued for sending or deletion.
            IsPendingSend = false;
            HasSendError = false;
            IsPendingDelete = false;
            IsDeleted = true;
            // A deleted record leaves the trash, so it shows as deleted and never also as trashed.
            IsTrash = false;
        }
    }
}
