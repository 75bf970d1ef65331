/*
 * Holds one drawing discipline record as a SQLite-mapped model whose property setters all go
 * through SetProperty inherited from ModelBase. MapFromDto builds an instance from a
 * DrawingDisciplineDto, and Equals and GetHashCode compare instances by identity rather than by
 * content.
 */
using System;
using Field.DTOs;
using Newtonsoft.Json;
using SQLite;
using DralaRix.Forms.Models;

namespace Field.Models.Drawings {
    /// <summary>
    /// The table attribute reads the TableName constant, so other code can use the same constant to
    /// name this table.
    /// </summary>
    [Table(TableName)]
    public class DrawingDiscipline : ModelBase, IEquatable<DrawingDiscipline> {
        public const string TableName = "DrawingDiscipline";

        private long id;

        public long Id {
            get => id;
            set => SetProperty(ref id, value);
        }

        private int actionAuthorization;

        public int ActionAuthorization {
            get => actionAuthorization;
            set => SetProperty(ref actionAuthorization, value);
        }

        private int? enterpriseId;

        public int? EnterpriseId {
            get => enterpriseId;
            set => SetProperty(ref enterpriseId, value);
        }

        private long? businessUnitId;

        public long? BusinessUnitId {
            get => businessUnitId;
            set => SetProperty(ref businessUnitId, value);
        }

        private long? projectId;

        public long? ProjectId {
            get => projectId;
            set => SetProperty(ref projectId, value);
        }

        private int? sortOrder;

        public int? SortOrder {
            get => sortOrder;
            set => SetProperty(ref sortOrder, value);
        }

        private string name;

        public string Name {
            get => name;
            set => SetProperty(ref name, value);
        }

        private string key;

        public string Key {
            get => key;
            set => SetProperty(ref key, value);
        }

        private bool isDeleted;

        public bool IsDeleted {
            get => isDeleted;
            set => SetProperty(ref isDeleted, value);
        }

        private Guid? deletedByGlobalUserId;

        public Guid? DeletedByGlobalUserId {
            get => deletedByGlobalUserId;
            set => SetProperty(ref deletedByGlobalUserId, value);
        }

        private DateTimeOffset? deletedDateTime;

        public DateTimeOffset? DeletedDateTime {
            get => deletedDateTime;
            set => SetProperty(ref deletedDateTime, value);
        }

        private Guid? updatedByGlobalUserId;

        public Guid? UpdatedByGlobalUserId {
            get => updatedByGlobalUserId;
            set => SetProperty(ref updatedByGlobalUserId, value);
        }

        private DateTimeOffset? updatedDateTime;

        public DateTimeOffset? UpdatedDateTime {
            get => updatedDateTime;
            set => SetProperty(ref updatedDateTime, value);
        }

        /// <summary>
        /// The creator fields are non-nullable, unlike the update and delete fields, so an unset
        /// value stays as Guid.Empty or default(DateTimeOffset) rather than null.
        /// </summary>
        private Guid createdByGlobalUserId;

        public Guid CreatedByGlobalUserId {
            get => createdByGlobalUserId;
            set => SetProperty(ref createdByGlobalUserId, value);
        }

        private DateTimeOffset createdDateTime;

        public DateTimeOffset CreatedDateTime {
            get => createdDateTime;
            set => SetProperty(ref createdDateTime, value);
        }

        /// <summary>
        /// Copies each DTO field one to one, except ClientId, which comes from GetOrCreateClientId
        /// applied to the DTO's ExternalId rather than from a matching DTO field.
        /// </summary>
        public static DrawingDiscipline MapFromDto(DrawingDisciplineDto dto) {
            return new DrawingDiscipline {
                Id = dto.Id,
                ActionAuthorization = dto.ActionAuthorization,
                EnterpriseId = dto.EnterpriseId,
                BusinessUnitId = dto.BusinessUnitId,
                ProjectId = dto.ProjectId,
                SortOrder = dto.SortOrder,
                Name = dto.Name,
                Key = dto.Key,
                IsDeleted = dto.IsDeleted,
                DeletedByGlobalUserId = dto.DeletedByGlobalUserId,
                DeletedDateTime = dto.DeletedDateTime,
                UpdatedByGlobalUserId = dto.UpdatedByGlobalUserId,
                UpdatedDateTime = dto.UpdatedDateTime,
                CreatedByGlobalUserId = dto.CreatedByGlobalUserId,
                CreatedDateTime = dto.CreatedDateTime,
                ClientId = GetOrCreateClientId(dto.ExternalId),
            };
        }

        /// <summary>
        /// A null argument or an object of another type fails the pattern match and returns false
        /// before the typed overload runs.
        /// </summary>
        public override bool Equals(object obj) {
            return obj is DrawingDiscipline discipline && this.Equals(discipline);
        }

        /// <summary>
        /// Two instances are equal only when both Id and ClientId match, so records with the same
        /// Id but different ClientId values count as different.
        /// </summary>
        public bool Equals(DrawingDiscipline other) {
            return this.Id == other.Id && this.ClientId == other.ClientId;
        }

        /// <summary>
        /// Hashes only Id, which stays consistent with Equals because equal instances always share
        /// an Id; for example, two instances with Id 5 and different ClientId values get the same
        /// hash but are not equal.
        /// </summary>
        public override int GetHashCode() {
            return this.Id.GetHashCode();
        }

        /// <summary>
        /// An instance with Id 12, Key "A" and Name "Arch" prints as "12 : A : Arch", and a null
        /// Key or Name becomes an empty segment.
        /// </summary>
        public override string ToString() {
            return $"{Id} : {Key} : {Name}";
        }
    }
}
