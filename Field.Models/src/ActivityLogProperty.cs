/*
 * Stores one name/value pair belonging to an activity log as a SQLite row, linked through
 * ActivityLogId to the log's long Id. Each setter skips unchanged values and otherwise raises a
 * change notification. Rows are built from PropertiesDto via MapFromDto or overwritten in place
 * with Copy. Identity rests on Id alone, for both Equals and the hash code.
 */
using System;
using System.Diagnostics;
using Field.DTOs;
using SQLite;

namespace Field.Models
{
    [Table( "ActivityLogProperty" )]
    public class ActivityLogProperty : ModelBase, IEquatable<ActivityLogProperty>
    {
        /// <summary>
        /// Hides the inherited constant; it must match the [Table] name above.
        /// </summary>
        public new const string TableName = "ActivityLogProperty";

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private int _id;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private string _value;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private string _name;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private long _activityLogId;

        /// <summary>
        /// Unique Id per Property associated with the ActivityLog Id
        /// </summary>
        public int Id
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

        public string Value
        {
            get => _value;

            set
            {
                if ( string.Equals( _value, value, StringComparison.Ordinal ) )
                {
                    return;
                }

                _value = value;
                this.OnPropertyChanged( nameof( Value ) );
            }
        }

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

        /// <summary>
        /// Id of the associated ActivityLog Id<br />
        /// </summary>
        public long ActivityLogId
        {
            get => _activityLogId;

            set
            {
                if ( _activityLogId == value )
                {
                    return;
                }

                _activityLogId = value;
                this.OnPropertyChanged( nameof( ActivityLogId ) );
            }
        }

        /// <summary>
        /// A null dto throws NullReferenceException when its first member is read.
        /// </summary>
        public static ActivityLogProperty MapFromDto( PropertiesDto dto )
        {
            return new ActivityLogProperty()
            {
                Id = dto.Id,
                Value = dto.Value,
                Name = dto.Name,
                ActivityLogId = dto.ActivityLogId
            };
        }

        public override bool Equals( object obj )
        {
            return obj is ActivityLogProperty other && Equals( other );
        }

        /// <summary>
        /// Only Id counts, so two rows with the same Id but a different Name or Value are equal.
        /// other must not be null, because its Id is read directly.
        /// </summary>
        public bool Equals( ActivityLogProperty other )
        {
            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Sets all four fields through the setters, so only the changed ones notify; afterwards
        /// this instance equals other.
        /// </summary>
        public void Copy( ActivityLogProperty other )
        {
            Id = other.Id;
            Value = other.Value;
            Name = other.Name;
            ActivityLogId = other.ActivityLogId;
        }
    }
}
