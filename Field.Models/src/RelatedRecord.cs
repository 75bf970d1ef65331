using Field.DTOs.Relations;
using SQLite;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Field.Models
{
    /// <summary>
    /// Represents a record relationship on a FieldLink project.
    /// </summary>
    [Table("RelatedRecord")]
    public class RelatedRecord : OfflineModelBase, IEquatable<RelatedRecord>
    {
        /// <summary>
        /// Represents the name of the table in the database associated with
        /// this model.
        /// </summary>
        public const string TableName = "RelatedRecord";

        #region Public Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long businessUnitId;
        /// <summary>
        /// Gets or sets the business unit ID of this record.
        /// </summary>
        public long BusinessUnitId
        {
            get => businessUnitId;
            set
            {
                // Each setter returns early on an unchanged value, so re-assigning the same value,
                // as Copy does for most fields, raises no change notification.
                if (businessUnitId == value) return;
                businessUnitId = value;
                OnPropertyChanged(nameof(BusinessUnitId));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int enterpriseId;
        /// <summary>
        /// Gets or sets the enterprise ID of this record.
        /// </summary>
        public int EnterpriseId
        {
            get => enterpriseId;
            set
            {
                if (enterpriseId == value) return;
                enterpriseId = value;
                OnPropertyChanged(nameof(EnterpriseId));
            }
        }

        private string entityId;
        /// <summary>
        /// Gets or sets the entity ID of the source record.
        /// </summary>
        public string EntityId
        {
            get { return entityId; }
            set
            {
                if (string.Equals(entityId, value, StringComparison.Ordinal)) return;
                // Assigning "0", an empty string or whitespace stores null, so a server
                // placeholder id and a missing id read the same. The equality check above compares
                // the raw value, so assigning "0" while the field is already null still raises a
                // change notification.
                entityId = (value == "0" || string.IsNullOrWhiteSpace(value)) ? null : value;
                OnPropertyChanged(nameof(EntityId));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int entityTypeId;
        /// <summary>
        /// Gets or sets the entity type ID of the source record.
        /// </summary>
        public int EntityTypeId
        {
            get => entityTypeId;
            set
            {
                if (entityTypeId == value) return;
                entityTypeId = value;
                OnPropertyChanged(nameof(EntityTypeId));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid entityClientId;
        /// <summary>
        /// Gets or sets the entity ClientId of the source record.
        /// </summary>
        public Guid EntityClientId
        {
            get => entityClientId;
            set
            {
                if (entityClientId == value) return;
                entityClientId = value;
                OnPropertyChanged(nameof(EntityClientId));
            }
        }

        private string otherEntityId;
        /// <summary>
        /// Gets or sets the entity ID of the record to which this is related.
        /// </summary>
        public string OtherEntityId
        {
            get { return otherEntityId; }
            set
            {
                if (string.Equals(otherEntityId, value, StringComparison.Ordinal)) return;
                // Same normalisation as EntityId: "0", empty or whitespace become null, and the
                // raw-value check above means such an assignment still notifies when the field is
                // already null.
                otherEntityId = (value == "0" || string.IsNullOrWhiteSpace(value)) ? null : value;
                OnPropertyChanged(nameof(OtherEntityId));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int otherEntityTypeId;
        /// <summary>
        /// Gets or sets the entity type ID of the other entity.
        /// </summary>
        public int OtherEntityTypeId
        {
            get => otherEntityTypeId;
            set
            {
                if (otherEntityTypeId == value) return;
                otherEntityTypeId = value;
                OnPropertyChanged(nameof(OtherEntityTypeId));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid otherEntityClientId;
        /// <summary>
        /// Gets or sets the entity ClientId of the other entity.
        /// </summary>
        public Guid OtherEntityClientId
        {
            get => otherEntityClientId;
            set
            {
                if (otherEntityClientId == value) return;
                otherEntityClientId = value;
                OnPropertyChanged(nameof(OtherEntityClientId));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string otherEntityDisplayString = string.Empty;
        /// <summary>
        /// Gets or sets the entity display string of the record to which this is related.
        /// </summary>
        public string OtherEntityDisplayString
        {
            get => otherEntityDisplayString;
            set
            {
                if (string.Equals(otherEntityDisplayString, value, StringComparison.Ordinal)) return;
                otherEntityDisplayString = value;
                OnPropertyChanged(nameof(OtherEntityDisplayString));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long projectId;
        /// <summary>
        /// Gets or sets the project ID of the source entity.
        /// </summary>
        public long ProjectId
        {
            get => projectId;
            set
            {
                if (projectId == value) return;
                projectId = value;

                OnPropertyChanged(nameof(ProjectId));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string relationType = "PEER";
        /// <summary>
        /// Gets or sets the type of the relation between records. This will
        /// be used during sync to update the relation properly.
        /// </summary>
        public string RelationType
        {
            get => relationType;
            set
            {
                if (string.Equals(relationType, value, StringComparison.Ordinal)) return;
                relationType = value;
                OnPropertyChanged(nameof(RelationType));
            }
        }

        #endregion

        #region Mapping
        /// <summary>
        /// Maps a RelatedEntityDto to a RelatedRecord.
        /// </summary>
        /// <param name="entityId">The entityId of the record to which the
        /// RelatedEntityDto is anchored.</param>
        /// <param name="entityTypeId">The entity type ID of the record to
        /// which the RelatedEntityDto is anchored.</param>
        /// <param name="dto">The RelatedEntityDto.</param>
        public static RelatedRecord MapFromDto(string entityId, int entityTypeId, RelatedEntityDto dto)
        {
            // Only the other side of the link comes from the dto; the anchoring side is supplied
            // by the caller. Client ids are left at their default because the dto values are not
            // read here.
            return new RelatedRecord()
            {
                BusinessUnitId = dto.BusinessUnitId,
                EnterpriseId = dto.EnterpriseId,
                EntityId = entityId,
                EntityTypeId = entityTypeId,
                OtherEntityId = dto.Id,
                OtherEntityTypeId = Convert.ToInt32(dto.TypeId),
                OtherEntityDisplayString = dto.Name,
                ProjectId = dto.ProjectId,
                RelationType = dto.RelationType
            };
        }

        /// <summary>
        /// Maps a RecordRelation to a RelationshipDto.
        /// </summary>
        /// <param name="record">The RecordRelation to copy.</param>
        public static RelationshipDto MapToRelationshipDto(RelatedRecord record)
        {
            // Type ids are sent as text: an EntityTypeId of 12 goes out as "12".
            // MapFromRelationshipDto parses them back, so the two must keep the same number
            // format.
            return new RelationshipDto()
            {
                BusinessUnitId = record.BusinessUnitId,
                EnterpriseId = record.EnterpriseId,
                ProjectId = record.ProjectId,
                RelationshipType = record.RelationType,
                SourceId = record.EntityId,
                SourceEntityTypeId = record.EntityTypeId.ToString(),
                TargetId = record.OtherEntityId,
                TargetEntityTypeId = record.OtherEntityTypeId.ToString()
            };
        }

        /// <summary>
        /// Maps a RelationshipDto to a RecordRelation.
        /// </summary>
        /// <param name="record">The RelationshipDto to copy.</param>
        public static RelatedRecord MapFromRelationshipDto(RelationshipDto record)
        {
            // Source maps to this record's entity and target to the other entity, the reverse of
            // MapToRelationshipDto, so a round trip keeps the direction of the link.
            return new RelatedRecord()
            {
                BusinessUnitId = record.BusinessUnitId,
                EnterpriseId = record.EnterpriseId,
                ProjectId = record.ProjectId,
                RelationType = record.RelationshipType,
                EntityId = record.SourceId,
                EntityTypeId = Convert.ToInt32(record.SourceEntityTypeId),
                OtherEntityId = record.TargetId,
                OtherEntityTypeId = Convert.ToInt32(record.TargetEntityTypeId)
            };
        }

        /// <summary>
        /// Maps a RecordRelation to a RelatedEntityRequestDto.
        /// </summary>
        /// <param name="record">The RecordRelation to copy.</param>
        public static RelatedEntityRequestDto MapToRequestDto(RelatedRecord record)
        {
            // Only the anchoring side is sent; the other entity's fields and the relation type are
            // left out of the request.
            return new RelatedEntityRequestDto()
            {
                BusinessUnitId = record.BusinessUnitId,
                EnterpriseId = record.EnterpriseId,
                EntityId = record.EntityId,
                EntityTypeId = record.EntityTypeId.ToString(),
                ProjectId = record.ProjectId
            };
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Copies the <paramref name="other"/> RelatedRecord to this one. EntityClientId is kept:
        /// the server's copies (MapFromDto, MapFromRelationshipDto) carry none.
        /// </summary>
        /// <param name="other">The RelatedRecord to be copied.</param>
        public void Copy(RelatedRecord other)
        {
            BusinessUnitId = other.BusinessUnitId;
            EnterpriseId = other.EnterpriseId;
            EntityId = other.EntityId;
            EntityTypeId = other.EntityTypeId;
            OtherEntityId = other.OtherEntityId;
            OtherEntityTypeId = other.OtherEntityTypeId;
            OtherEntityClientId = other.OtherEntityClientId;
            ProjectId = other.ProjectId;
            RelationType = other.RelationType;
            // A blank display string on the source never overwrites the one held here. This keeps
            // a name already shown in the UI when the incoming copy came from a transfer format
            // that carries no name.
            if (!string.IsNullOrWhiteSpace(other.OtherEntityDisplayString))
            {
                OtherEntityDisplayString = other.OtherEntityDisplayString;
            }
        }

        /// <inheritdoc/>
        public bool Equals(RelatedRecord other)
        {
            if (other is null) return false;
            // Ids and relation type are compared ignoring case, so "abc" and "ABC" match. The
            // enterprise, business unit, project and display string take no part in equality, so
            // two records differing only in those are equal.
            return string.Equals(EntityId, other.EntityId, StringComparison.OrdinalIgnoreCase)
                && EntityTypeId == other.EntityTypeId
                && EntityClientId == other.EntityClientId
                && string.Equals(OtherEntityId, other.OtherEntityId, StringComparison.OrdinalIgnoreCase)
                && OtherEntityTypeId == other.OtherEntityTypeId
                && OtherEntityClientId == other.OtherEntityClientId
                && RelationType.Equals(other.RelationType, StringComparison.OrdinalIgnoreCase);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            // With obj typed as object, this is a reference comparison, a shortcut for the same
            // instance before the field-by-field check.
            if (this == obj) return true;

            if (!(obj is RelatedRecord asRelatedRecord)) return false;
            return Equals(asRelatedRecord);
        }

        /// <summary>
        /// Returns a value that identifies the specific record represented by
        /// this <see cref="RelatedRecord"/>.
        /// </summary>
        /// <remarks>The value is based on the entity ID, entity type ID, entity
        /// client ID, other entity ID, other entity type ID, other entity
        /// client ID, and relation type of this <see cref="RelatedRecord"/>.</remarks>
        /// <returns>A hash code.</returns>
        public override int GetHashCode()
        {
            // Each step multiplies the running value and adds the next field's hash. Overflow
            // wraps silently in the default unchecked context, so large products are expected and
            // never throw.
            var hashCode = -1309665940;
            // A null id hashes the same as an empty string, matching how a null id compares equal
            // to another null id in Equals.
            hashCode = hashCode * -1521134295 + StringComparer.OrdinalIgnoreCase.GetHashCode(EntityId ?? string.Empty);
            hashCode = hashCode * -1521134295 + EntityTypeId.GetHashCode();
            hashCode = hashCode * -1521134295 + EntityClientId.GetHashCode();
            hashCode = hashCode * -1521134295 + StringComparer.OrdinalIgnoreCase.GetHashCode(OtherEntityId ?? string.Empty);
            hashCode = hashCode * -1521134295 + OtherEntityTypeId.GetHashCode();
            hashCode = hashCode * -1521134295 + OtherEntityClientId.GetHashCode();
            hashCode = hashCode * -1521134295 + StringComparer.OrdinalIgnoreCase.GetHashCode(RelationType);
            return hashCode;
        }

        #endregion
    }
}
