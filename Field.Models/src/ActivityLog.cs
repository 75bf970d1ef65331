/*
 * Holds one activity entry as a SQLite row that raises change notifications, together with
 * display-only members marked [Ignore] that sqlite-net neither stores nor loads. Scalar setters
 * compare with the held value first and notify only on a real change. Instances are built from
 * ActivityLogDto through MapFromDto, refreshed in place with CopyFrom, and matched by Id together
 * with ClientId. ActivityLogProperty rows point back here through their ActivityLogId and can be
 * kept in the Properties list, which MapFromDto leaves empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Field.DTOs;
using Field.Strings;
using PropertyChanged;
using SQLite;

namespace Field.Models
{
    [Table( "ActivityLog" )]
    public class ActivityLog : SyncModelBase, IEquatable<ActivityLog>, INotifyPropertyChanged
    {
        /// <summary>
        /// Hides the inherited constant of the same name; it must stay equal to the name in the
        /// [Table] attribute above.
        /// </summary>
        public new const string TableName = "ActivityLog";

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private long _id;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private int _enterpriseId;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private int _entityTypeId;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private int _actionId;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private string _actionName;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private long _entityId;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private Guid _userId;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private DateTimeOffset _activityTime;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private string _username;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private string _propertyName;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private string _propertyValue;

        /// <summary>
        /// Starts as an empty string, unlike the other string fields, which start null, so readers
        /// get "" until a value is set.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private string _propertyValueStateChange = string.Empty;

        /// <summary>
        /// Starts as an empty list so CopyFrom and readers can call Clear and AddRange on a fresh
        /// object without a null check; MapFromDto never fills it.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private List<ChangeLog> _changeLogs = new List<ChangeLog>();

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private List<ActivityLogProperty> _properties = new List<ActivityLogProperty>();

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        // ReSharper disable once InconsistentNaming
        private bool _isSelected;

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

        public int EntityTypeId
        {
            get => _entityTypeId;

            set
            {
                if ( _entityTypeId == value )
                {
                    return;
                }

                _entityTypeId = value;
                this.OnPropertyChanged( nameof( EntityTypeId ) );
            }
        }

        public int ActionId
        {
            get => _actionId;

            set
            {
                if ( _actionId == value )
                {
                    return;
                }

                _actionId = value;
                this.OnPropertyChanged( nameof( ActionId ) );
            }
        }

        public string ActionName
        {
            get => _actionName;

            set
            {
                if ( string.Equals( _actionName, value, StringComparison.Ordinal ) )
                {
                    return;
                }

                // ActionNameByUser is computed from this value, so listeners of that derived text
                // are told to re-read it as well.
                _actionName = value;
                this.OnPropertyChanged( nameof( ActionNameByUser ),
                                        nameof( ActionName ),
                                        nameof( ActionNameByUser ),
                                        nameof( ActionName ) );
            }
        }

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

        public Guid UserId
        {
            get => _userId;

            set
            {
                if ( _userId == value )
                {
                    return;
                }

                _userId = value;
                this.OnPropertyChanged( nameof( UserId ) );
            }
        }

        public DateTimeOffset ActivityTime
        {
            get => _activityTime;

            set
            {
                if ( _activityTime == value )
                {
                    return;
                }

                _activityTime = value;
                this.OnPropertyChanged( nameof( ActivityTime ) );
            }
        }

        public string Username
        {
            get => _username;

            set
            {
                if ( string.Equals( _username, value, StringComparison.Ordinal ) )
                {
                    return;
                }

                // Username also feeds ActionNameByUser, so that derived text is announced as
                // changed too.
                _username = value;
                this.OnPropertyChanged( nameof( ActionNameByUser ),
                                        nameof( Username ),
                                        nameof( ActionNameByUser ),
                                        nameof( Username ) );
            }
        }

        /// <summary>
        /// Not stored and rebuilt on every read. Returns "-" when either part is null, empty or
        /// whitespace. Two known action names are replaced by localized text from DocLocalization,
        /// and any other name is used as it is. Example: ActionName "Edited" with Username "u1"
        /// gives "Edited by u1", while Username " " gives "-".
        /// </summary>
        [Ignore]
        public string ActionNameByUser
        {
            get
            {
                if ( string.IsNullOrWhiteSpace( ActionName ) || string.IsNullOrWhiteSpace( Username ) )
                {
                    return "-";
                }

                var actionName = ActionName;

                switch ( actionName )
                {
                    case "DocumentVersionUploaded":
                        actionName = DocLocalization.DocumentVersionUploaded;
                        break;

                    case "DocumentVersionRestored":
                        actionName = DocLocalization.DocumentVersionRestored;
                        break;
                }

                return actionName + " by " + Username;
            }
        }

        /// <summary>
        /// Like the other [Ignore] members, this lives only in memory, and neither MapFromDto nor
        /// CopyFrom fills it.
        /// </summary>
        [Ignore]
        public string PropertyName
        {
            get => _propertyName;

            set
            {
                if ( string.Equals( _propertyName, value, StringComparison.Ordinal ) )
                {
                    return;
                }

                _propertyName = value;
                this.OnPropertyChanged( nameof( PropertyName ) );
            }
        }

        [Ignore]
        public string PropertyValue
        {
            get => _propertyValue;

            set
            {
                if ( string.Equals( _propertyValue, value, StringComparison.Ordinal ) )
                {
                    return;
                }

                _propertyValue = value;
                this.OnPropertyChanged( nameof( PropertyValue ) );
            }
        }

        [Ignore]
        public string PropertyValueStateChange
        {
            get => _propertyValueStateChange;

            set
            {
                if ( string.Equals( _propertyValueStateChange, value, StringComparison.Ordinal ) )
                {
                    return;
                }

                _propertyValueStateChange = value;
                this.OnPropertyChanged( nameof( PropertyValueStateChange ) );
            }
        }

        [Ignore]
        public List<ChangeLog> ChangeLogs
        {
            get => _changeLogs;

            set
            {
                // object.Equals on two lists falls back to reference equality, because List does
                // not override Equals, so this is true only for the same instance or two nulls.
                // The event still fires in that case, so reassigning a list whose contents were
                // changed in place makes bound views re-read it.
                if ( Equals( ChangeLogs, value ) )
                {
                    this.OnPropertyChanged( nameof( ChangeLogs ) );
                    return;
                }

                _changeLogs = value;
                this.OnPropertyChanged( nameof( ChangeLogs ) );
            }
        }

        [Ignore]
        public List<ActivityLogProperty> Properties
        {
            get => _properties;

            set
            {
                // Same rule as ChangeLogs: reassigning the same list instance still raises the
                // notification.
                if ( Equals( Properties, value ) )
                {
                    this.OnPropertyChanged( nameof( Properties ) );
                    return;
                }

                _properties = value;
                this.OnPropertyChanged( nameof( Properties ) );
            }
        }

        [Ignore]
        public bool IsSelected
        {
            get => _isSelected;

            set
            {
                if ( _isSelected == value )
                {
                    return;
                }

                _isSelected = value;
                // A string literal rather than nameof, so it has to be kept identical to the
                // property name for listeners to match it.
                this.OnPropertyChanged( "IsSelected" );
            }
        }

        /// <summary>
        /// Re-exposes the base class event under INotifyPropertyChanged; handlers added or removed
        /// here go straight to the base event, so there is a single handler list.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add => base.PropertyChanged += value;
            remove => base.PropertyChanged -= value;
        }

        /// <summary>
        /// Copies the nine stored fields from the DTO. ClientId, both lists and the [Ignore]
        /// display fields are not set here. A null dto throws NullReferenceException on the first
        /// field read.
        /// </summary>
        public static ActivityLog MapFromDto( ActivityLogDto dto )
        {
            return new ActivityLog()
            {
                Id = dto.Id,
                EnterpriseId = dto.EnterpriseId,
                EntityId = dto.EntityId,
                UserId = dto.UserId,
                ActivityTime = dto.ActivityTime,
                Username = dto.Username,
                ActionId = dto.ActionId,
                ActionName = dto.ActionName,
                EntityTypeId = dto.EntityTypeId
            };
        }

        public override bool Equals( object obj )
        {
            return obj is ActivityLog other && Equals( other );
        }

        /// <summary>
        /// Two logs are equal only when both Id and ClientId match. This overload reads other's
        /// members directly, so it needs a non-null argument, while the object overload returns
        /// false for null because the pattern match fails.
        /// </summary>
        public bool Equals( ActivityLog other )
        {
            return Id == other.Id && ClientId == other.ClientId;
        }

        /// <summary>
        /// Overwrites this instance field by field through the setters, so only values that differ
        /// raise notifications. The two lists are emptied and refilled in place, not replaced, so
        /// this object keeps its own list instances, and no ChangeLogs or Properties notification
        /// is raised for them. PropertyName, PropertyValue, PropertyValueStateChange and IsSelected
        /// keep their current values. Passing this same object empties both lists, because Clear
        /// runs before AddRange reads the same list.
        /// </summary>
        public void CopyFrom( ActivityLog other )
        {
            ActionId = other.ActionId;
            ActionName = other.ActionName;
            ActivityTime = other.ActivityTime;
            ChangeLogs.Clear();
            ChangeLogs.AddRange( other.ChangeLogs );
            Properties.Clear();
            Properties.AddRange( other.Properties );
            ClientId = other.ClientId;
            EnterpriseId = other.EnterpriseId;
            EntityId = other.EntityId;
            EntityTypeId = other.EntityTypeId;
            Id = other.Id;
            UserId = other.UserId;
            Username = other.Username;
        }

        /// <summary>
        /// Uses Id only: logs that are equal under Equals share Id and therefore share this hash,
        /// and logs that differ only in ClientId fall into the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
