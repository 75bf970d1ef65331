/*
 * Relates a project role to a document type with an access type id, scoped by enterprise, project
 * and a project setting, stored as a row of the RoleByDocumentType SQLite table. It derives from
 * OfflineModelBase and routes every property through SetWithNotify. Models are only built from
 * RoleByDocumentTypeDto, with no mapping back, and equality uses Id alone.
 */
using Field.DTOs;
using Field.DTOs.Enums;
using System;

namespace Field.Models
{
    [SQLite.Table(TableName)]
    public class RoleByDocumentType : OfflineModelBase, IEquatable<RoleByDocumentType>
    {
        public const string TableName = "RoleByDocumentType";

        private long id;
        public long Id
        {
            get => id;
            set => SetWithNotify(value, ref id);
        }

        private long projectSettingId;
        public long ProjectSettingId
        {
            get => projectSettingId;
            set => SetWithNotify(value, ref projectSettingId);
        }

        /// <summary>
        /// The DTO uses this same WorkItemEntityType enum, so MapFromDto assigns it directly with
        /// no cast.
        /// </summary>
        private WorkItemEntityType projectSettingType;
        public WorkItemEntityType ProjectSettingType
        {
            get => projectSettingType;
            set => SetWithNotify(value, ref projectSettingType);
        }

        private int enterpriseId;
        public int EnterpriseId
        {
            get => enterpriseId;
            set => SetWithNotify(value, ref enterpriseId);
        }

        private int projectId;
        public int ProjectId
        {
            get => projectId;
            set => SetWithNotify(value, ref projectId);
        }

        private long documentTypeId;
        public long DocumentTypeId
        {
            get => documentTypeId;
            set => SetWithNotify(value, ref documentTypeId);
        }

        private long projectRoleId;
        public long ProjectRoleId
        {
            get => projectRoleId;
            set => SetWithNotify(value, ref projectRoleId);
        }

        private int accessTypeId;
        public int AccessTypeId
        {
            get => accessTypeId;
            set => SetWithNotify(value, ref accessTypeId);
        }

        /// <summary>
        /// Copies each stored property one to one from the DTO; members inherited from
        /// OfflineModelBase are not set here and keep their defaults.
        /// </summary>
        public static RoleByDocumentType MapFromDto(RoleByDocumentTypeDto dto) =>
              new RoleByDocumentType
              {
                  Id = dto.Id,
                  ProjectSettingId = dto.ProjectSettingId,
                  ProjectSettingType = dto.ProjectSettingType,
                  EnterpriseId = dto.EnterpriseId,
                  ProjectId = dto.ProjectId,
                  DocumentTypeId = dto.DocumentTypeId,
                  ProjectRoleId = dto.ProjectRoleId,
                  AccessTypeId = dto.AccessTypeId,
              };

        /// <summary>
        /// Rows with the same Id are equal whatever else differs, e.g. Id 12 with AccessTypeId 1
        /// equals Id 12 with AccessTypeId 3.
        /// </summary>
        public bool Equals(RoleByDocumentType other)
        {
            return this.Id == other.Id;
        }
        public override bool Equals(object obj) => obj is RoleByDocumentType k && this.Equals(k);
        /// <summary>
        /// Hashes Id only, matching Equals.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();
    }
}
