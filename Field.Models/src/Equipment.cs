/*
 * Equipment record stored in a SQLite table, with its code, description, owning enterprise and
 * business unit, and created and updated stamps. It derives from OfflineModelBase. Every setter
 * returns early on an unchanged value, so PropertyChanged fires only for real changes. MapFromDto
 * builds a fresh instance from a DTO, while Copy overwrites an existing instance in place.
 * Equality and hashing use only Id, so after Copy the target equals its source.
 */
using Field.DTOs;
using SQLite;
using System;
using System.Diagnostics;

namespace Field.Models
{
    [Table("Equipment")]
    public class Equipment : OfflineModelBase, System.IEquatable<Equipment>
    {
        #region Constants

        /// <summary>
        /// Holds the table name given in the Table attribute, so keep the two in step.
        /// </summary>
        public const string TableName = "Equipment";

        #endregion //Constants


        #region Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int64 _id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String _equipmentCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int64 _businessUnitId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int32 _enterpriseId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String _description;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid _createdById;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private DateTimeOffset _createdDateTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid _updatedById;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private DateTimeOffset _updatedDateTime;
        #endregion //Fields

        #region Properties

        /// <inheritdoc />
        public Int64 Id
        {
            get => _id;
            set
            {
                if (_id == value)
                    return;
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        /// <inheritdoc />
        public String EquipmentCode
        {
            get => _equipmentCode;
            set
            {
                if (String.Equals(_equipmentCode, value))
                    return;
                _equipmentCode = value;
                OnPropertyChanged(nameof(EquipmentCode));
            }
        }

        /// <inheritdoc />
        public Int64 BusinessUnitId
        {
            get => _businessUnitId;
            set
            {
                if (_businessUnitId == value)
                    return;
                _businessUnitId = value;
                OnPropertyChanged(nameof(BusinessUnitId));
            }
        }

        /// <inheritdoc />
        public Int32 EnterpriseId
        {
            get => _enterpriseId;
            set
            {
                if (_enterpriseId == value)
                    return;
                _enterpriseId = value;
                OnPropertyChanged(nameof(EnterpriseId));
            }
        }

        /// <inheritdoc />
        public String Description
        {
            get => _description;
            set
            {
                if (String.Equals(_description, value))
                    return;
                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        /// <inheritdoc />
        public Guid CreatedById
        {
            get => _createdById;
            set
            {
                // Guid equality compares all 16 bytes, so only an identical id skips the event.
                if (_createdById == value)
                    return;
                _createdById = value;
                OnPropertyChanged(nameof(CreatedById));
            }
        }

        /// <inheritdoc />
        public DateTimeOffset CreatedDateTime
        {
            get => _createdDateTime;
            set
            {
                // DateTimeOffset equality compares the instant, not the offset: 10:00 +02:00
                // equals 08:00 +00:00. Assigning the second over the first therefore returns
                // early, and the stored offset stays +02:00. The same holds for UpdatedDateTime.
                if (_createdDateTime == value)
                    return;
                _createdDateTime = value;
                OnPropertyChanged(nameof(CreatedDateTime));
            }
        }

        /// <inheritdoc />
        public Guid UpdatedById
        {
            get => _updatedById;
            set
            {
                if (_updatedById == value)
                    return;
                _updatedById = value;
                OnPropertyChanged(nameof(UpdatedById));
            }
        }

        /// <inheritdoc />
        public DateTimeOffset UpdatedDateTime
        {
            get => _updatedDateTime;
            set
            {
                if (_updatedDateTime == value)
                    return;
                _updatedDateTime = value;
                OnPropertyChanged(nameof(UpdatedDateTime));
            }
        }

        #endregion //Properties


        #region Methods

        /// <summary>
        /// Maps and returns an Equipment class from an Equipment data transfer object.
        /// </summary>
        public static Equipment MapFromDto(EquipmentDto dto)
        {
            // Copies every property this class declares, plus ClientId through GetOrCreateClientId
            // with the DTO's value; each assignment runs its setter during initialization.
            return new Equipment
                   {
                       ClientId = GetOrCreateClientId(dto.ClientId),
                       Id = dto.Id,
                       EquipmentCode = dto.EquipmentCode,
                       BusinessUnitId = dto.BusinessUnitId,
                       EnterpriseId = dto.EnterpriseId,
                       Description = dto.Description,
                       CreatedById = dto.CreatedById,
                       CreatedDateTime = dto.CreatedDateTime,
                       UpdatedById = dto.UpdatedById,
                       UpdatedDateTime = dto.UpdatedDateTime
                   };
        }

        /// <inheritdoc />
        public override Boolean Equals(Object obj)
        {
            // Null or a non-Equipment object gives false, so the typed Equals below only sees a
            // real Equipment.
            return obj is Equipment other && Equals(other);
        }


        #region Implementation of IEquatable<Equipment>
        /// <inheritdoc />
        public Boolean Equals(Equipment other)
        {
            // Only Id counts: two objects with Id 40 but different codes or descriptions are
            // equal.
            return Id == other.Id;
        }
        #endregion //Implementation of IEquatable<Equipment>


        /// <inheritdoc />
        public override Int32 GetHashCode()
        {
            // Hashes the field that Equals compares; for Id 40, Int64.GetHashCode gives 40, since
            // the high 32 bits are zero.
            return Id.GetHashCode();
        }

        /// <inheritdoc />
        public void Copy(Equipment other)
        {
            // Assignments go through the setters, so only properties whose value differs raise
            // PropertyChanged, and ClientId and anything from OfflineModelBase stay as they were.
            // Id is copied too, which changes this instance's equality and hash. If the instance
            // sits in a hash set or is a dictionary key, remove it before calling Copy and add it
            // back after.
            Id = other.Id;
            EquipmentCode = other.EquipmentCode;
            BusinessUnitId = other.BusinessUnitId;
            EnterpriseId = other.EnterpriseId;
            Description = other.Description;
            CreatedById = other.CreatedById;
            CreatedDateTime = other.CreatedDateTime;
            UpdatedById = other.UpdatedById;
            UpdatedDateTime = other.UpdatedDateTime;
        }
        #endregion //Methods
    }
}
