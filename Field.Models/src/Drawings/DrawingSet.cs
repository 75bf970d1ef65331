/*
 * Maps one row of the SQLite table DrawingSet, holding its ids, a Name and audit columns, to a
 * bindable object. Each property setter returns early on an equal value and otherwise stores it
 * and calls OnPropertyChanged. MapFromDto builds an instance from a DrawingSetDto. Equality
 * requires matching Id and ClientId, while the hash uses Id alone, as in DrawingRevision.
 */
using Field.DTOs;
using Field.Strings;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Field.Models.Drawings
{
    /// <summary>
    /// TableName repeats the Table attribute's string, so renaming the table means changing both.
    /// </summary>
    [Table("DrawingSet")]
    public class DrawingSet : ModelBase, IEquatable<DrawingSet>
    {
        public const string TableName = "DrawingSet";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64? enterpriseId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64? businessUnitId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64? projectId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;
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
        /// Id is a long here, as in DrawingRevision, while DrawingProjectSettings uses an int.
        /// </summary>
        public long Id
        {
            get => id;

            set
            {
                if (id == value)
                    return;
                id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        public Int64? EnterpriseId
        {
            get => enterpriseId;

            set
            {
                // Nullable.Equals treats two nulls as equal and null against a number as
                // different, so clearing a set id stores and notifies.
                if (Nullable.Equals<Int64>(enterpriseId, value))
                    return;
                enterpriseId = value;
                OnPropertyChanged(nameof(EnterpriseId));
            }
        }

        public Int64? BusinessUnitId
        {
            get => businessUnitId;

            set
            {
                if (Nullable.Equals<Int64>(businessUnitId, value))
                    return;
                businessUnitId = value;
                OnPropertyChanged(nameof(BusinessUnitId));
            }
        }

        public Int64? ProjectId
        {
            get => projectId;

            set
            {
                if (Nullable.Equals<Int64>(projectId, value))
                    return;
                projectId = value;
                OnPropertyChanged(nameof(ProjectId));
            }
        }

        /// <summary>
        /// Name is compared ordinally, unlike DrawingRevision.Reference and
        /// DrawingProjectSettings.Features, which ignore case.
        /// </summary>
        public string Name
        {
            get => name;

            set
            {
                // Case-sensitive, so renaming "Level 2" to "LEVEL 2" stores the new name and
                // raises a notification.
                if (string.Equals(name, value, StringComparison.Ordinal))
                    return;
                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public bool IsDeleted
        {
            get => isDeleted;

            set
            {
                if (isDeleted == value)
                    return;
                isDeleted = value;
                OnPropertyChanged(nameof(IsDeleted));
            }
        }

        public Guid? DeletedByGlobalUserId
        {
            get => deletedByGlobalUserId;

            set
            {
                if (Nullable.Equals<Guid>(deletedByGlobalUserId, value))
                    return;
                deletedByGlobalUserId = value;
                OnPropertyChanged(nameof(DeletedByGlobalUserId));
            }
        }

        public DateTimeOffset? DeletedDateTime
        {
            get => deletedDateTime;

            set
            {
                // Equality here compares UTC instants, so assigning the same moment with another
                // offset keeps the stored value and offset.
                if (Nullable.Equals<DateTimeOffset>(deletedDateTime, value))
                    return;
                deletedDateTime = value;
                OnPropertyChanged(nameof(DeletedDateTime));
            }
        }


        public Guid? UpdatedByGlobalUserId
        {
            get => updatedByGlobalUserId;

            set
            {
                if (Nullable.Equals<Guid>(updatedByGlobalUserId, value))
                    return;
                updatedByGlobalUserId = value;
                OnPropertyChanged(nameof(UpdatedByGlobalUserId));
            }
        }

        public DateTimeOffset? UpdatedDateTime
        {
            get => updatedDateTime;

            set
            {
                if (Nullable.Equals<DateTimeOffset>(updatedDateTime, value))
                    return;
                updatedDateTime = value;
                OnPropertyChanged(nameof(UpdatedDateTime));
            }
        }

        public Guid? CreatedByGlobalUserId
        {
            get => createdByGlobalUserId;

            set
            {
                if (Nullable.Equals<Guid>(createdByGlobalUserId, value))
                    return;
                createdByGlobalUserId = value;
                OnPropertyChanged(nameof(CreatedByGlobalUserId));
            }
        }

        public DateTimeOffset? CreatedDateTime
        {
            get => createdDateTime;

            set
            {
                if (Nullable.Equals<DateTimeOffset>(createdDateTime, value))
                    return;
                createdDateTime = value;
                OnPropertyChanged(nameof(CreatedDateTime));
            }
        }

        /// <summary>
        /// Expects a non-null dto whose EnterpriseId has a value; reading .Value on an empty
        /// nullable throws InvalidOperationException. The DTO's non-nullable creator and creation
        /// time are wrapped into the model's nullable properties. ClientId comes from
        /// ModelBase.GetOrCreateClientId applied to dto.ExternalId. On the fresh instance, any DTO
        /// value equal to the property's default is skipped by its setter without notification.
        /// </summary>
        public static DrawingSet MapFromDto(DrawingSetDto dto)
        {
            return new DrawingSet()
            {
                Id = dto.Id,
                EnterpriseId = new Int64?(dto.EnterpriseId.Value),
                BusinessUnitId = dto.BusinessUnitId,
                ProjectId = dto.ProjectId,
                Name = dto.Name,
                IsDeleted = dto.IsDeleted,
                DeletedByGlobalUserId = dto.DeletedByGlobalUserId,
                DeletedDateTime = dto.DeletedDateTime,
                UpdatedByGlobalUserId = dto.UpdatedByGlobalUserId,
                UpdatedDateTime = dto.UpdatedDateTime,
                CreatedByGlobalUserId = new Guid?(dto.CreatedByGlobalUserId),
                CreatedDateTime = new DateTimeOffset?(dto.CreatedDateTime),
                ClientId = ModelBase.GetOrCreateClientId(dto.ExternalId)
            };
        }

        /// <summary>
        /// Anything that is not a DrawingSet, null included, is unequal; otherwise the typed Equals
        /// decides.
        /// </summary>
        public override bool Equals(object obj) => obj is DrawingSet other && Equals(other);


        public bool Equals(DrawingSet other)
        {
              // Two sets with Id 7 but different ClientId values are not equal.
              return this.Id == other.Id && this.ClientId == other.ClientId;
        }

        /// <summary>
        /// Hashes Id only, which stays consistent with Equals because equal sets always share an
        /// Id.
        /// </summary>
        public override int GetHashCode() => this.Id.GetHashCode();

        /// <summary>
        /// Id 7 and Name "Ground Floor" give "7 : Ground Floor", and a null Name leaves the text
        /// after the colon empty.
        /// </summary>
        public override string ToString() => string.Format("{0} : {1}", this.Id, this.Name);
    }
}
