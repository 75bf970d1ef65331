/*
 * Drawing record stored in a SQLite table and exposed to bindings. Each property setter compares
 * the new value with its backing field and returns early when they match, so PropertyChanged fires
 * only on a real change. MapFromDto builds an instance from a DrawingDto. Equality and hashing
 * both use only Id, so two instances with the same Id act as one in sets and as dictionary keys,
 * whatever their other values.
 */
using Field.DTOs;
using Field.Models.Interfaces;
using SQLite;
using System;
using System.Diagnostics;

namespace Field.Models
{
    [Table("Drawing")]
    public class Drawing : ModelBase, IEquatable<Drawing>, IProjectItemModel
    {
        #region Constants

        /// <summary>
        /// Holds the same table name as the Table attribute on the class, so the two must change
        /// together to keep matching.
        /// </summary>
        public const string TableName = "Drawing";

        #endregion //Constants


        #region Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int64 _id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String _drawingDescription;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int32 _enterpriseId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int64 _businessUnitId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int32 _projectId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int64? _drawingAreaId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String _drawingSet;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int64? _drawingSetId;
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
        public String DrawingDescription
        {
            get => _drawingDescription;
            set
            {
                // Static String.Equals does an ordinal compare and accepts nulls: null to null
                // counts as unchanged, while null to "" counts as a change and raises the event.
                if (String.Equals(_drawingDescription, value))
                    return;
                _drawingDescription = value;
                OnPropertyChanged(nameof(DrawingDescription));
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
        public Int32 ProjectId
        {
            get => _projectId;
            set
            {
                if (_projectId == value)
                    return;
                _projectId = value;
                OnPropertyChanged(nameof(ProjectId));
            }
        }

        /// <inheritdoc />
        public Int64? DrawingAreaId
        {
            get => _drawingAreaId;
            set
            {
                // Lifted nullable equality: null against null is equal, so clearing an already
                // empty area id raises nothing, while 3 against null differs and raises.
                if (DrawingAreaId == value)
                    return;
                _drawingAreaId = value;
                OnPropertyChanged(nameof(DrawingAreaId));
            }
        }

        /// <inheritdoc />
        public String DrawingSet
        {
            get => _drawingSet;
            set
            {
                if (String.Equals(_drawingSet, value))
                    return;
                _drawingSet = value;
                OnPropertyChanged(nameof(DrawingSet));
            }
        }

        /// <inheritdoc />
        public Int64? DrawingSetId
        {
            get => _drawingSetId;
            set
            {
                if (DrawingSetId == value)
                    return;
                _drawingSetId = value;
                OnPropertyChanged(nameof(DrawingSetId));
            }
        }
        #endregion //Properties

        #region Methods

        /// <summary>
        /// Maps and returns a Drawing class from a Drawing data transfer object.
        /// </summary>
        public static Drawing MapFromDto(DrawingDto dto)
        {
            // ClientId comes from GetOrCreateClientId with the DTO's value. EnterpriseId and
            // ProjectId are cast explicitly into the Int32 properties. DrawingAreaId, DrawingSet
            // and DrawingSetId are not assigned, so they stay null on the new instance.
            return new Drawing
                   {
                       ClientId = GetOrCreateClientId(dto.ClientId),
                       Id = dto.Id,
                       DrawingDescription = dto.DrawingDescription,
                       EnterpriseId = (Int32)dto.EnterpriseId,
                       BusinessUnitId = dto.BusinessUnitId,
                       ProjectId = (Int32)dto.ProjectId,
                   };
        }

        public override Boolean Equals(Object obj)
        {
            // The pattern match rejects null and non-Drawing objects before the typed overload
            // runs, so Equals(null) returns false here.
            return obj is Drawing other && Equals(other);
        }


        #region Implementation of IEquatable<Drawing>

        /// <inheritdoc />
        public Boolean Equals(Drawing other)
        {
            // Only Id decides equality: two drawings with Id 12 but different descriptions compare
            // equal.
            return other.Id == Id;
        }

        #endregion //Implementation of IEquatable<Drawing>

        /// <inheritdoc />
        public override Int32 GetHashCode()
        {
            // Hashes the single field that Equals compares, so equal drawings always land in the
            // same hash bucket.
            return Id.GetHashCode();
        }

        /// <inheritdoc />
        public override String ToString()
        {
            // Formats as id, colon, description: Id 12 with description "Plan A" gives "12: Plan
            // A", and a null description leaves "12: ".
            return $"{Id}: {DrawingDescription}";
        }

        #endregion //Methods
    }
}
