/*
 * Represents one approver assignment on a document or submittal as a SQLite row with change
 * notifications, and converts it to and from AdditionalApproverDto. Each setter skips unchanged
 * values, so assigning the same value raises nothing. AssignmentType is an enum in the model and a
 * number in the DTO, and it is cast in both directions. Name and Organization are display data
 * only: they are not stored, and neither mapping carries them. Identity is the Id alone.
 */
using System;
using System.Diagnostics;
using Field.Models.Enums;
using Field.Models.Interfaces;
using SQLite;

namespace Field.Models
{
    [Table( "AdditionalApprover" )]
    public class AdditionalApprover : ModelBase, IEquatable<AdditionalApprover>, IAssignmentWithEntity
    {
        /// <summary>
        /// Hides the inherited constant; it must match the [Table] name above.
        /// </summary>
        public new const string TableName = "AdditionalApprover";

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long _id;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long _entityId;

        /// <summary>
        /// No mapping and no Copy call sets this value, so it holds only what is assigned to it
        /// directly.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private Guid _entityClientId;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private Guid _assignmentId;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private AssignmentType _assignmentType;

        /// <summary>
        /// Has three states: true, false or null. Null passes unchanged through both mappings and
        /// through Copy.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool? _decision;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private int _enterpriseId;

        /// <summary>
        /// Nullable, unlike EnterpriseId; null is carried as it is by MapFromDto, MapToDto and
        /// Copy.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private int? _globalEnterpriseId;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private string _name;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private string _organization;

        /// <summary>
        /// Unique Id for the entity
        /// </summary>
        public long Id
        {
            get => _id;

            set
            {
                if ( _id == value )
                {
                    return;
                }

                _id = value;
                this.OnPropertyChanged( nameof( Id ) );
            }
        }

        /// <summary>
        /// Id of the entity (Document or Submittal) this Assignment is a part of
        /// </summary>
        public long EntityId
        {
            get => _entityId;

            set
            {
                if ( _entityId == value )
                {
                    return;
                }

                _entityId = value;
                this.OnPropertyChanged( nameof( EntityId ) );
            }
        }

        /// <summary>
        /// Guid Id of the entity (Document or Submittal) this Assignment is a part of
        /// </summary>
        public Guid EntityClientId
        {
            get => _entityClientId;

            set
            {
                if ( _entityClientId == value )
                {
                    return;
                }

                _entityClientId = value;
                this.OnPropertyChanged( nameof( EntityClientId ) );
            }
        }

        /// <summary>
        /// Guid Id of this Assignment
        /// </summary>
        public Guid AssignmentId
        {
            get => _assignmentId;

            set
            {
                if ( _assignmentId == value )
                {
                    return;
                }

                _assignmentId = value;
                this.OnPropertyChanged( nameof( AssignmentId ) );
            }
        }

        /// <summary>
        /// Type of Assignment
        /// </summary>
        public AssignmentType AssignmentType
        {
            get => _assignmentType;

            set
            {
                if ( _assignmentType == value )
                {
                    return;
                }

                _assignmentType = value;
                this.OnPropertyChanged( nameof( AssignmentType ) );
            }
        }

        /// <summary>
        /// Decision if Review is Approve(True) or Reject(False)
        /// </summary>
        public bool? Decision
        {
            get => _decision;

            set
            {
                // Lifted nullable comparison: null equals null, and null differs from both true
                // and false, so a change from null to either value notifies.
                if ( _decision == value )
                {
                    return;
                }

                _decision = value;
                this.OnPropertyChanged( nameof( Decision ) );
            }
        }

        public int EnterpriseId
        {
            get => _enterpriseId;

            set
            {
                if ( _enterpriseId == value )
                {
                    return;
                }

                _enterpriseId = value;
                this.OnPropertyChanged( nameof( EnterpriseId ) );
            }
        }

        public int? GlobalEnterpriseId
        {
            get => _globalEnterpriseId;

            set
            {
                if ( _globalEnterpriseId == value )
                {
                    return;
                }

                _globalEnterpriseId = value;
                this.OnPropertyChanged( nameof( GlobalEnterpriseId ) );
            }
        }

        /// <summary>
        /// [Ignore] keeps this out of the table; it gets a value only by direct assignment or
        /// through Copy.
        /// </summary>
        [Ignore]
        public string Name
        {
            get => _name;

            set
            {
                if ( string.Equals( _name, value, StringComparison.Ordinal ) )
                {
                    return;
                }

                _name = value;
                this.OnPropertyChanged( nameof( Name ) );
            }
        }

        [Ignore]
        public string Organization
        {
            get => _organization;

            set
            {
                if ( string.Equals( _organization, value, StringComparison.Ordinal ) )
                {
                    return;
                }

                _organization = value;
                this.OnPropertyChanged( nameof( Organization ) );
            }
        }

        /// <summary>
        /// Convert this Dto to an AdditionalApprover
        /// </summary>
        /// <param name="dto">dto representation of AdditionalApprover</param>
        /// <returns>AdditionalApprover</returns>
        public static AdditionalApprover MapFromDto( DTOs.AdditionalApproverDto dto )
        {
            // The DTO's number is cast to AssignmentType without a range check, so a value with no
            // named member still becomes an enum value. EntityClientId, Name and Organization are
            // not mapped and keep their defaults. A null dto throws on the first read.
            return new AdditionalApprover()
            {
                Id = dto.Id,
                AssignmentId = dto.AssignmentId,
                AssignmentType = (AssignmentType)dto.AssignmentType,
                EntityId = dto.EntityId,
                Decision = dto.Decision,
                EnterpriseId = dto.EnterpriseId,
                GlobalEnterpriseId = dto.GlobalEnterpriseId
            };
        }

        public static DTOs.AdditionalApproverDto MapToDto( AdditionalApprover reviewer )
        {
            // Mirrors MapFromDto field for field, with the enum cast back to short.
            // EntityClientId, Name and Organization do not reach the DTO, and a null reviewer
            // throws on the first read.
            return new DTOs.AdditionalApproverDto()
            {
                Id = reviewer.Id,
                AssignmentId = reviewer.AssignmentId,
                AssignmentType = (short)reviewer.AssignmentType,
                EntityId = reviewer.EntityId,
                Decision = reviewer.Decision,
                EnterpriseId = reviewer.EnterpriseId,
                GlobalEnterpriseId = reviewer.GlobalEnterpriseId
            };
        }

        /// <summary>
        /// Copies every field except EntityClientId through the setters, so only changed values
        /// notify. Unlike the mappings, it also carries Name and Organization across.
        /// </summary>
        public void Copy( AdditionalApprover source )
        {
            EnterpriseId = source.EnterpriseId;
            EntityId = source.EntityId;
            GlobalEnterpriseId = source.GlobalEnterpriseId;
            AssignmentId = source.AssignmentId;
            AssignmentType = source.AssignmentType;
            Decision = source.Decision;
            Id = source.Id;
            Name = source.Name;
            Organization = source.Organization;
        }

        /// <summary>
        /// Equality and the hash code use Id alone, so two approvers with the same Id but different
        /// decisions compare equal. other must not be null.
        /// </summary>
        public bool Equals( AdditionalApprover other )
        {
            return Id.Equals( other.Id );
        }

        public override bool Equals( object obj )
        {
            return obj is AdditionalApprover comp && Equals( comp );
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
