/*
 * Stores a project folder as a SQLite row for offline use and converts it to and from the
 * navigation DTO and the folder content item. The DTO mappings turn the folder type into a string
 * name and back. The content-item mappings carry the enum value across directly and also carry
 * ParentClientId. Two folders are the same when ClientId and ProjectId both match, and permission
 * checks read ActionAuthorization as FolderAuthorizationType flags.
 */
using System;
using Field.DTOs;
using Field.Models.Enums;
using Field.Models.Interfaces;
using SQLite;

namespace Field.Models
{
    /// <summary>
    /// Because the attribute uses the TableName constant, the mapped table name and any code that
    /// uses TableName are always the same string.
    /// </summary>
    [Table(TableName)]
    public class FolderMetaData : OfflineModelBase, IEquatable<FolderMetaData>, IProjectItemModel, IAuthorizationModel<FolderAuthorizationType>
    {
        /// <summary>
        /// Only ClientId and ProjectId decide equality; Id, name and every other field play no
        /// part.
        /// </summary>
        public bool Equals(FolderMetaData other)
        {
            return ClientId == other.ClientId && other.ProjectId == ProjectId;
        }

        public const string TableName = "FolderMetaData";

        public int ActionAuthorization { get; set; }

        public int EnterpriseId { get; set; }

        public long BusinessUnitId { get; set; }

        public int ProjectId { get; set; }

        public long Id { get; set; }

        public string FolderName { get; set; }

        public FolderType FolderType { get; set; }

        public long ParentId { get; set; }

        public Guid ParentClientId { get; set; }

        public bool HasChildren { get; set; }

        public Guid ConflictRelatedRecordClientId { get; set; }

        public bool IsTrash { get; set; }

        public bool IsDeleted { get; set; }

        public Guid? DeletedByGlobalUserId { get; set; }

        public DateTimeOffset? DeletedDateTime { get; set; }

        public Guid? UpdatedByGlobalUserId { get; set; }

        public DateTimeOffset? UpdatedDateTime { get; set; }

        public Guid? CreatedByGlobalUserId { get; set; }

        public DateTimeOffset? CreatedDateTime { get; set; }

        public override bool Equals(object obj)
        {
            return obj is FolderMetaData other && Equals(other);
        }

        /// <summary>
        /// Hashing on ProjectId alone stays consistent with Equals, because equal folders always
        /// share a ProjectId; all folders of one project land in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return ProjectId.GetHashCode();
        }

        public override string ToString()
        {
            return $"{ProjectId} ({Id} : {FolderName})";
        }

        /// <summary>
        /// The stored integer is cast to the flags enum, and the check passes only when every bit
        /// of requiredPermission is set. For example, ActionAuthorization 5 (bits 1 and 4) passes a
        /// request for 4 but fails a request for 6. A request of zero always passes.
        /// </summary>
        public bool HasEffectivePermission(FolderAuthorizationType requiredPermission)
        {
            return ((FolderAuthorizationType)ActionAuthorization).HasFlag(requiredPermission);
        }

        #region MapToDto

        public static FolderMetaData MapFromDto(ProjectDocumentsNavigationItemDto dto)
        {
            return new FolderMetaData
            {
                Id = dto.Id,
                EnterpriseId = dto.EnterpriseId,
                BusinessUnitId = dto.BusinessUnitId,
                ProjectId = dto.ProjectId,
                FolderName = dto.Name,
                FolderType = System.Enum.TryParse(dto.FolderType, out FolderType result) ? result : 0,
                ActionAuthorization = dto.ActionAuthorization,
                HasChildren = dto.HasChildren,
                ClientId = dto.ClientId,
                ParentId = dto.ParentId.GetValueOrDefault(),
                IsTrash = dto.IsTrash,
                IsDeleted = dto.IsDeleted,
                DeletedByGlobalUserId = dto.DeletedByGlobalUserId,
                DeletedDateTime = dto.DeletedDateTime,
                UpdatedByGlobalUserId = dto.UpdatedByGlobalUserId,
                UpdatedDateTime = dto.UpdatedDateTime,
                CreatedByGlobalUserId = dto.CreatedByGlobalUserId,
                CreatedDateTime = dto.CreatedDateTime
            };
        }

        public static ProjectDocumentsNavigationItemDto MapToDto(FolderMetaData folder)
        {
            return new ProjectDocumentsNavigationItemDto
            {
                Id = folder.Id,
                EnterpriseId = folder.EnterpriseId,
                BusinessUnitId = folder.BusinessUnitId,
                ProjectId = folder.ProjectId,
                Name = folder.FolderName,
                FolderType = System.Enum.GetName(typeof(FolderType), folder.FolderType),
                ActionAuthorization = folder.ActionAuthorization,
                HasChildren = folder.HasChildren,
                ClientId = folder.ClientId,
                ParentId = (int)folder.ParentId,
                IsTrash = folder.IsTrash,
                IsDeleted = folder.IsDeleted,
                DeletedByGlobalUserId = folder.DeletedByGlobalUserId,
                DeletedDateTime = folder.DeletedDateTime,
                UpdatedByGlobalUserId = folder.UpdatedByGlobalUserId,
                UpdatedDateTime = folder.UpdatedDateTime,
                CreatedByGlobalUserId = folder.CreatedByGlobalUserId,
                CreatedDateTime = folder.CreatedDateTime
            };
        }

        /// <summary>
        /// HasChildren and the audit user and date fields are not copied, so a folder mapped back
        /// through MapFromFolderContentItem has them at their defaults.
        /// </summary>
        public static FolderContentItem MapToContentItem(FolderMetaData folder)
        {
            return new FolderContentItem
            {
                Id = folder.Id,
                EnterpriseId = folder.EnterpriseId,
                BusinessUnitId = folder.BusinessUnitId,
                ProjectId = folder.ProjectId,
                Name = folder.FolderName,
                FolderType = folder.FolderType,
                ActionAuthorization = folder.ActionAuthorization,
                ClientId = folder.ClientId,
                ParentId = folder.ParentId,
                ParentClientId = folder.ParentClientId,
                IsTrash = folder.IsTrash,
                IsDeleted = folder.IsDeleted,
            };
        }

        /// <summary>
        /// The cast to FolderType keeps the numeric value even when it matches no defined member.
        /// </summary>
        public static FolderMetaData MapFromFolderContentItem(FolderContentItem folder)
        {
            return new FolderMetaData
            {
                Id = folder.Id,
                EnterpriseId = folder.EnterpriseId,
                BusinessUnitId = folder.BusinessUnitId,
                ProjectId = folder.ProjectId,
                FolderName = folder.Name,
                FolderType = (FolderType)folder.FolderType,
                ActionAuthorization = folder.ActionAuthorization,
                ClientId = folder.ClientId,
                ParentId = folder.ParentId,
                ParentClientId = folder.ParentClientId,
                IsTrash = folder.IsTrash,
                IsDeleted = folder.IsDeleted
            };
        }

        #endregion // MapToDto
    }
}
