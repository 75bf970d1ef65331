using Field.DTOs;
using Field.Models.Enums;
using Field.Models.Interfaces;
using System;
using System.Diagnostics;
using SQLite;

namespace Field.Models
{
    /// <summary>
    /// Defines the <see cref="DocumentVersion" />
    /// </summary>
    [Table("DocumentVersion")]
    public class DocumentVersion : OfflineModelBase, IProjectItemModel
    {
        /// <summary>
        /// Defines the TableName
        /// </summary>
        public const string TableName = "DocumentVersion";

        /// <summary>
        /// Defines the StatusActive
        /// </summary>
        public const string StatusActive = "Active";

        /// <summary>
        /// Defines the StatusInactive
        /// </summary>
        public const string StatusInactive = "Inactive";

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
        private int enterpriseId;

        /// <summary>
        /// Defines the businessUnitId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long businessUnitId;

        /// <summary>
        /// Defines the projectId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int projectId;

        /// <summary>
        /// Defines the versionFileId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid versionFileId;

        /// <summary>
        /// Defines the blobId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long blobId;

        /// <summary>
        /// Defines the documentId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long documentId;

        /// <summary>
        /// Defines the documentClientId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid documentClientId;

        /// <summary>
        /// Defines the fileName
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string fileName;

        /// <summary>
        /// Defines the fileSize
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long fileSize;

        /// <summary>
        /// Defines the annotations
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string annotations = "";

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
        /// Defines the createdByGlobalUserId
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? createdByGlobalUserId;

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        public long Id
        {
            get { return this.id; }
            set
            {
                // As in Document, setters skip unchanged values so only real changes notify bound
                // views.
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
                if (actionAuthorization == value)
                    return;

                actionAuthorization = value;
                OnPropertyChanged(nameof(ActionAuthorization));
            }
        }

        /// <summary>
        /// Gets or sets the EnterpriseId
        /// </summary>
        public int EnterpriseId
        {
            // EnterpriseId is an int here, while Document stores it as a long, so copying between
            // the two needs a cast.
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
        public int ProjectId
        {
            // ProjectId is also held as an int, matching the IProjectItemModel members directly
            // without a cast.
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
        /// Gets or sets the VersionFileId
        /// </summary>
        public Guid VersionFileId
        {
            get { return this.versionFileId; }
            set
            {
                if (this.versionFileId == value)
                    return;
                this.versionFileId = value;
                OnPropertyChanged(nameof(VersionFileId));
            }
        }

        /// <summary>
        /// Gets or sets the BlobId
        /// </summary>
        public long BlobId
        {
            get { return this.blobId; }
            set
            {
                if (this.blobId == value)
                    return;
                this.blobId = value;
                OnPropertyChanged(nameof(BlobId));
            }
        }

        /// <summary>
        /// Gets or sets the DocumentId
        /// </summary>
        public long DocumentId
        {
            get { return this.documentId; }
            set
            {
                if (this.documentId == value)
                    return;
                this.documentId = value;
                OnPropertyChanged(nameof(DocumentId));
            }
        }

        /// <summary>
        /// Gets or sets the DocumentClientId
        /// </summary>
        public Guid DocumentClientId
        {
            get { return this.documentClientId; }
            set
            {
                if (this.documentClientId == value)
                    return;
                this.documentClientId = value;
                OnPropertyChanged(nameof(DocumentClientId));
            }
        }

        /// <summary>
        /// Gets or sets the FileName
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
            set
            {
                // File names are compared exactly, so a case-only rename is stored and announced.
                if (string.Equals(this.fileName, value, StringComparison.Ordinal))
                    return;
                this.fileName = value;
                OnPropertyChanged(nameof(FileName));
            }
        }

        /// <summary>
        /// Gets or sets the FileSize
        /// </summary>
        public long FileSize
        {
            get { return this.fileSize; }
            set
            {
                if (this.fileSize == value)
                    return;
                this.fileSize = value;
                OnPropertyChanged(nameof(FileSize));
            }
        }

        /// <summary>
        /// Gets or sets the Annotations
        /// </summary>
        public string Annotations
        {
            get { return this.annotations; }
            set
            {
                // Annotations start as an empty string, never null, and case-only edits to them
                // are ignored by this comparison.
                if (string.Equals(this.annotations, value, StringComparison.OrdinalIgnoreCase))
                    return;
                this.annotations = value;
                OnPropertyChanged(nameof(Annotations));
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
                if (this.CreatedDateTime == value)
                    return;
                this.createdDateTime = value;
                OnPropertyChanged(nameof(CreatedDateTime));
            }
        }

        /// <summary>
        /// Gets or sets the CreatedByGlobalUserId
        /// </summary>
        public Guid? CreatedByGlobalUserId
        {
            get { return this.createdByGlobalUserId; }
            set
            {
                if (this.CreatedByGlobalUserId == value)
                    return;
                this.createdByGlobalUserId = value;
                OnPropertyChanged(nameof(CreatedByGlobalUserId));
            }
        }

        /// <summary>
        /// The MapFromDto
        /// </summary>
        /// <param name="dto">The <see cref="DocumentVersionDto"/></param>
        /// <returns>The <see cref="DocumentVersion"/></returns>
        public static DocumentVersion MapFromDto(DocumentVersionDto dto)
        {
            // ParentClientId and DocumentClientId are not filled from the transfer object.
            return new DocumentVersion
            {
                Id = dto.Id,
                ActionAuthorization = dto.ActionAuthorization,
                VersionFileId = Guid.Empty,
                BlobId = dto.BlobId,
                DocumentId = dto.ParentId,
                FileName = dto.FileName,
                FileSize = dto.FileSize,
                Annotations = dto.Annotations ?? "",

                ClientId = ModelBase.GetOrCreateClientId(dto.ClientId),

                CreatedDateTime = dto.CreatedDateTime,
                CreatedByGlobalUserId = dto.CreatedByGlobalUserId,
                EnterpriseId = dto.EnterpriseId,
                BusinessUnitId = dto.BusinessUnitId,
                ProjectId = dto.ProjectId
            };
        }

        /// <summary>
        /// The MapToDto
        /// </summary>
        /// <param name="ver">The <see cref="DocumentVersion"/></param>
        /// <returns>The <see cref="DocumentVersionDto"/></returns>
        public static DocumentVersionDto MapToDto(DocumentVersion ver)
        {
            // Only file and identity fields plus annotations go out; enterprise, project,
            // authorization and audit fields are not sent.
            return new DocumentVersionDto
            {
                Id = ver.Id,
                BlobId = ver.BlobId,
                ParentId = ver.DocumentId,
                FileName = ver.FileName,
                FileSize = ver.FileSize,

                ClientId = ver.ClientId,

                Annotations = ver.Annotations
            };
        }

        /// <summary>
        /// The Copy
        /// </summary>
        /// <param name="other">The <see cref="DocumentVersion"/></param>
        public void Copy(DocumentVersion other)
        {
            // The client id is copied first, so this instance takes on the source's local identity
            // before its other fields change.
            ClientId = other.ClientId;
            Annotations = other.Annotations;
            ParentClientId = other.ParentClientId;
            Id = other.Id;
            ActionAuthorization = other.ActionAuthorization;
            VersionFileId = other.VersionFileId;
            BlobId = other.BlobId;
            DocumentId = other.DocumentId;
            DocumentClientId = other.DocumentClientId;
            FileName = other.FileName;
            FileSize = other.FileSize;
            CreatedDateTime = other.CreatedDateTime;
            CreatedByGlobalUserId = other.CreatedByGlobalUserId;
            EnterpriseId = other.EnterpriseId;
            BusinessUnitId = other.BusinessUnitId;
            ProjectId = other.ProjectId;

            // Sync flags are copied after all data fields, as in Document.Copy.
            CopySyncState(other);
        }

        /// <summary>
        /// The HasEffectivePermission
        /// </summary>
        /// <param name="requiredPermission">The <see cref="DocumentVersionAuthorizationType"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool HasEffectivePermission(DocumentVersionAuthorizationType requiredPermission)
        {
            // True only when all requested bits are set; asking for zero is always true.
            return ((DocumentVersionAuthorizationType)ActionAuthorization).HasFlag(requiredPermission);
        }
    }
}
