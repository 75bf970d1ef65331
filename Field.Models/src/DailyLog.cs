/*
 * Defines the locally stored daily log row and a keyed collection for showing logs in groups.
 * DailyLog is a sqlite-net table row. Each of its property setters returns early when the value is
 * unchanged and otherwise raises PropertyChanged, so bound views refresh only on real changes.
 * Server data comes in through MapFromDto, which sets SyncStatus to OK, and goes out through
 * MapToDto. Copy, the copy constructor and Overwrite move values between instances. Two logs are
 * treated as the same when their nonzero Id values match or their ClientId values match.
 */
using SQLite;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using Field.Models.Enums;
using Newtonsoft.Json;
using Field.DTOs;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Field.Models.Interfaces;

namespace Field.Models
{
    /// <summary>
    /// The sqlite-net Table attribute names the table through the TableName constant, so other code
    /// can refer to the same name without repeating the literal.
    /// </summary>
    [Table(TableName)]
    public class DailyLog : OfflineModelBase, IEquatable<DailyLog>, INotifyPropertyChanged, IProjectItemModel
    {
        public const string TableName = "DailyLog";

        /// <summary>
        /// Backing fields are hidden from the debugger so that a watch window shows each value
        /// once, through its property.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long _id;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long _actionAuthorization;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private int _enterpriseId;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long _businessUnitId;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private int _projectId;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private int? _companyId;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long? _dailyLogConfigurationId;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private int _dailyLogConfigurationTypeId;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private DailyLogState _state;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private int? _previousState;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private string _title;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private string _description;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private string _descriptionHtml;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private DateTime _assignedDate;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private DateTimeOffset? _openedDate;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private DateTimeOffset? _completedDate;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private DateTimeOffset _updatedDate;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private DateTimeOffset? _createdDateTime;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private Guid? _responsibleAssignmentId;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private AssignmentType _responsibleAssignmentType;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private string _notes;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private string _safetyObservations;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private string _qualityObservations;
        
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private SyncState _syncStatus;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _isAssignedToMe;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private string _assignedToName;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private string _assignedToOrg;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _childHasError;
        /// <summary>
        /// Holds whatever sequence was last assigned; the setter compares by reference, so a new
        /// sequence with the same participants still raises a change.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private IEnumerable<Participant> _dailyLogParticipants;
        
        public DailyLog()
        {

        }

        /// <summary>
        /// Builds a new instance through Overwrite, so it gets exactly the members Overwrite
        /// assigns. UpdatedDate, CreatedDateTime, the assignee name and org and the participants
        /// keep their defaults.
        /// </summary>
        public DailyLog( DailyLog other )
        {
            Overwrite( other );
        }

        #region DTO mappers

        /// <summary>
        /// Turns a server DTO into a local row. Enum-typed values are cast straight from the DTO's
        /// numbers, and SyncStatus is set to OK because the data came from the server.
        /// </summary>
        public static DailyLog MapFromDto( DailyLogDto dto )
        {
            // When the DTO has no ExternalId, a new Guid is made, so every mapped log ends up with
            // a ClientId. For example, two calls on the same DTO with a null ExternalId give two
            // logs whose ClientIds differ.
            var model = new DailyLog()
            {
                Id = dto.Id,
                ActionAuthorization = dto.ActionAuthorization,
                ClientId = dto.ExternalId ?? Guid.NewGuid(),
                EnterpriseId = dto.EnterpriseId,
                BusinessUnitId = dto.BusinessUnitId,
                ProjectId = dto.ProjectId,
                CompanyId = dto.CompanyId,
                DailyLogConfigurationId = dto.DailyLogConfigurationId,
                DailyLogConfigurationTypeId = dto.DailyLogConfigurationTypeId,
                State = (DailyLogState)dto.State,
                PreviousState = dto.PreviousState,
                Title = dto.Title,
                Description = dto.Description,
                DescriptionHtml = dto.DescriptionHTML,
                AssignedDate = dto.AssignedDate,
                OpenedDate = dto.OpenedDate,
                CompletedDate = dto.CompletedDate,
                ResponsibleAssignmentId = dto.ResponsibleAssignmentId,
                ResponsibleAssignmentType = (AssignmentType)dto.ResponsibleAssignmentType,
                Notes = dto.Notes,
                SafetyObservations = dto.SafetyObservations,
                QualityObservations = dto.QualityObservations,
                SyncStatus = SyncState.OK,
                UpdatedDate = dto.UpdatedDateTime,
                CreatedDateTime = dto.CreatedDateTime
            };

            return model;
        }

        /// <summary>
        /// Builds the DTO sent to the server. State and ResponsibleAssignmentType become an int and
        /// a short. SyncStatus, UpdatedDate and the display-only Ignore properties are not placed
        /// in the DTO.
        /// </summary>
        public static DailyLogDto MapToDto( DailyLog dailyLog )
        {
            return new DailyLogDto()
            {
                Id = dailyLog.Id,
                ActionAuthorization = dailyLog.ActionAuthorization,
                ExternalId = dailyLog.ClientId, // we want to use the external id
                EnterpriseId = dailyLog.EnterpriseId,
                BusinessUnitId = dailyLog.BusinessUnitId,
                ProjectId = dailyLog.ProjectId,
                CompanyId = dailyLog.CompanyId,
                DailyLogConfigurationId = dailyLog.DailyLogConfigurationId,
                DailyLogConfigurationTypeId = dailyLog.DailyLogConfigurationTypeId,
                State = (int)dailyLog.State,
                PreviousState = dailyLog.PreviousState,
                Title = dailyLog.Title,
                Description = dailyLog.Description,
                DescriptionHTML = dailyLog.DescriptionHtml,
                AssignedDate = dailyLog.AssignedDate,
                OpenedDate = dailyLog.OpenedDate,
                CompletedDate = dailyLog.CompletedDate,
                ResponsibleAssignmentId = dailyLog.ResponsibleAssignmentId,
                ResponsibleAssignmentType = (short)dailyLog.ResponsibleAssignmentType,
                Notes = dailyLog.Notes,
                SafetyObservations = dailyLog.SafetyObservations,
                QualityObservations = dailyLog.QualityObservations,
                CreatedDateTime = dailyLog.CreatedDateTime
            };
        }

        #endregion

        #region IEquatable<DailyLog> Methods

        /// <summary>
        /// Returns a new instance with its values taken from other. Unlike Overwrite, it also
        /// carries AssignedToName, AssignedToOrg, SendErrorText and UpdatedDate. CreatedDateTime,
        /// IsAssignedToMe and DailyLogParticipants are left at their defaults.
        /// </summary>
        public static DailyLog Copy( DailyLog other )
        {
            return new DailyLog()
            {
                Id = other.Id,
                ActionAuthorization = other.ActionAuthorization,
                ClientId = other.ClientId,
                EnterpriseId = other.EnterpriseId,
                BusinessUnitId = other.BusinessUnitId,
                ProjectId = other.ProjectId,
                CompanyId = other.CompanyId,
                State = other.State,
                PreviousState = other.PreviousState,
                Title = other.Title,
                Description = other.Description,
                DescriptionHtml = other.DescriptionHtml,
                AssignedDate = other.AssignedDate,
                OpenedDate = other.OpenedDate,
                CompletedDate = other.CompletedDate,
                ResponsibleAssignmentId = other.ResponsibleAssignmentId,
                ResponsibleAssignmentType = other.ResponsibleAssignmentType,
                Notes = other.Notes,
                SafetyObservations = other.SafetyObservations,
                QualityObservations = other.QualityObservations,
                AssignedToName = other.AssignedToName,
                AssignedToOrg = other.AssignedToOrg,
                SyncStatus = other.SyncStatus,
                SendErrorText = other.SendErrorText,
                DailyLogConfigurationId = other.DailyLogConfigurationId,
                DailyLogConfigurationTypeId = other.DailyLogConfigurationTypeId,
                ChildHasError = other.ChildHasError,
                UpdatedDate = other.UpdatedDate
            };
        }

        /// <summary>
        /// Performs a member-wise copy from another instance so that no new references are made.
        /// If a member is an object, then that object need to be a market as OverwriteProperties.
        /// </summary>
        public void Overwrite( DailyLog other )
        {
            Id = other.Id;
            ActionAuthorization = other.ActionAuthorization;
            ClientId = other.ClientId;
            EnterpriseId = other.EnterpriseId;
            BusinessUnitId = other.BusinessUnitId;
            ProjectId = other.ProjectId;
            CompanyId = other.CompanyId;
            State = other.State;
            PreviousState = other.PreviousState;
            Title = other.Title;
            Description = other.Description;
            DescriptionHtml = other.DescriptionHtml;
            AssignedDate = other.AssignedDate;
            OpenedDate = other.OpenedDate;
            CompletedDate = other.CompletedDate;
            ResponsibleAssignmentId = other.ResponsibleAssignmentId;
            ResponsibleAssignmentType = other.ResponsibleAssignmentType;
            Notes = other.Notes;
            SafetyObservations = other.SafetyObservations;
            QualityObservations = other.QualityObservations;
            SyncStatus = other.SyncStatus;
            DailyLogConfigurationId = other.DailyLogConfigurationId;
            DailyLogConfigurationTypeId = other.DailyLogConfigurationTypeId;
            ChildHasError = other.ChildHasError;
        }

        /// <summary>
        /// Two logs match when their server Id values are equal and nonzero, or when their ClientId
        /// values are equal.
        /// </summary>
        public bool Equals( DailyLog other )
        {
            // The Id != 0 check stops two unsaved logs, both with Id 0, from matching through Id
            // alone. Example: Id 0 with ClientId A against Id 0 with ClientId B gives false, but
            // Id 7 against Id 7 gives true even when the ClientIds differ.
            return (Id != 0 && Id == other.Id) || ClientId == other.ClientId;
        }

        /// <summary>
        /// Any object that is not a DailyLog, null included, fails the type pattern and gives false
        /// before the typed Equals runs.
        /// </summary>
        public override bool Equals( object obj ) => obj is DailyLog model && Equals( model );

        /// <summary>
        /// Equality can match on Id or on ClientId alone, so neither field can feed the hash.
        /// Every log lands in one bucket, and Equals decides between them.
        /// </summary>
        public override int GetHashCode() => 0;

        /// <summary>
        /// Formats as ClientId, a colon, Id, two dashes and the Title, so an unsaved log shows an
        /// Id of 0.
        /// </summary>
        public override string ToString()
        {
            return $"{ClientId}:{Id} -- {Title}";
        }

        #endregion

        #region Interface Properties

        /// <summary>
        /// sqlite-net's Ignore keeps this and the other display-only properties out of the table.
        /// Their values exist only in memory and are lost when a row is read back from the
        /// database.
        /// </summary>
        [Ignore]
        public bool IsAssignedToMe
        {
            get => _isAssignedToMe;
            set
            {
                if( _isAssignedToMe == value )
                    return;

                _isAssignedToMe = value;
                OnPropertyChanged();
            }
        }

        [Ignore]
        public string AssignedToName
        {
            get => _assignedToName;
            set
            {
                if( _assignedToName == value )
                    return;

                _assignedToName = value;
                OnPropertyChanged();
            }
        }

        [Ignore]
        public string AssignedToOrg
        {
            get => _assignedToOrg;
            set
            {
                if( _assignedToOrg == value )
                    return;

                _assignedToOrg = value;
                OnPropertyChanged();
            }
        }

        [Ignore]
        public bool ChildHasError
        {
            get => _childHasError;
            set
            {
                if( _childHasError == value )
                    return;

                _childHasError = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Offline Properties

        /// <summary>
        /// Server identifier. It stays 0 until a server value is assigned, and Equals depends on
        /// that 0 meaning unsaved.
        /// </summary>
        public long Id
        {
            get => _id;
            set
            {
                if( _id == value )
                    return;

                _id = value; OnPropertyChanged();
            }
        }

        public long ActionAuthorization
        {
            get => _actionAuthorization;
            set
            {
                if( _actionAuthorization == value )
                    return;

                _actionAuthorization = value; OnPropertyChanged();
            }
        }

        public int EnterpriseId
        {
            get => _enterpriseId;
            set
            {
                if( _enterpriseId == value ) 
                    return;

                _enterpriseId = value; OnPropertyChanged();
            }
        }

        public long BusinessUnitId
        {
            get => _businessUnitId;
            set
            {
                if( _businessUnitId == value )
                    return;

                _businessUnitId = value; OnPropertyChanged();
            }
        }

        public int ProjectId
        {
            get => _projectId;
            set
            {
                if( _projectId == value )
                    return;

                _projectId = value; OnPropertyChanged();
            }
        }

        public int? CompanyId
        {
            get => _companyId;
            set
            {
                if( _companyId == value )
                    return;

                _companyId = value; OnPropertyChanged();
            }
        }

        public long? DailyLogConfigurationId
        {
            get => _dailyLogConfigurationId;
            set
            {
                if( _dailyLogConfigurationId == value )
                    return;

                _dailyLogConfigurationId = value; OnPropertyChanged();
            }
        }

        public int DailyLogConfigurationTypeId
        {
            get => _dailyLogConfigurationTypeId;
            set
            {
                if( _dailyLogConfigurationTypeId == value )
                    return;

                _dailyLogConfigurationTypeId = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stored as the enum here but sent and received as an int by the DTO mappers.
        /// PreviousState stays a plain nullable int and is not cast.
        /// </summary>
        public DailyLogState State
        {
            get => _state;
            set
            {
                if( _state == value )
                    return;

                _state = value; OnPropertyChanged();
            }
        }

        public int? PreviousState
        {
            get => _previousState;
            set
            {
                if( _previousState == value ) 
                    return;

                _previousState = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Uses ordinal comparison, so a change in case alone, such as "Log" to "log", counts as a
        /// change and raises PropertyChanged. Null and empty strings count as different values.
        /// </summary>
        public string Title
        {
            get => _title;
            set
            {
                if( string.Equals( _title, value, StringComparison.Ordinal ) )
                    return;

                _title = value; OnPropertyChanged();
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                if( string.Equals( _description, value, StringComparison.Ordinal ) )
                    return;

                _description = value; OnPropertyChanged();
            }
        }

        public string DescriptionHtml
        {
            get => _descriptionHtml;
            set
            {
                if( string.Equals( _descriptionHtml, value, StringComparison.Ordinal ) )
                    return;

                _descriptionHtml = value; OnPropertyChanged();
            }
        }

        public DateTime AssignedDate
        {
            get => _assignedDate;
            set
            {
                if( _assignedDate == value )
                    return;

                _assignedDate = value; OnPropertyChanged();
            }
        }

        public DateTimeOffset? OpenedDate
        {
            get => _openedDate;
            set
            {
                if( _openedDate == value ) 
                    return;

                _openedDate = value;
                OnPropertyChanged();
            }
        }

        public DateTimeOffset? CompletedDate
        {
            get => _completedDate;
            set
            {
                if( _completedDate == value )
                    return;

                _completedDate = value;
                OnPropertyChanged();
            }
        }

        public DateTimeOffset UpdatedDate
        {
            get => _updatedDate;
            set
            {
                if( _updatedDate == value )
                    return;

                _updatedDate = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Raises the change for WasCreatedToday before its own, because that computed property
        /// reads this value and has no setter of its own to announce changes.
        /// </summary>
        public DateTimeOffset? CreatedDateTime
        {
            get => _createdDateTime;
            set
            {
                if( _createdDateTime == value )
                    return;

                _createdDateTime = value;
                OnPropertyChanged(nameof( WasCreatedToday ));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Computed on each read and never stored, which is why it is marked Ignore. It is
        /// announced only when CreatedDateTime is set, so a bound view is not told when the day
        /// rolls over.
        /// </summary>
        [Ignore]
        public bool WasCreatedToday
        {
            get
            {
                // Compares the calendar day of the stored value, taken in its own offset, with the
                // current UTC day. A null CreatedDateTime always gives false.
                if( CreatedDateTime != null && CreatedDateTime.Value.Date == DateTime.UtcNow.Date )
                    return true;
                return false;
            }
        }

        public Guid? ResponsibleAssignmentId
        {
            get => _responsibleAssignmentId;
            set
            {
                if( _responsibleAssignmentId == value )
                    return;

                _responsibleAssignmentId = value; OnPropertyChanged();
            }
        }

        public AssignmentType ResponsibleAssignmentType
        {
            get => _responsibleAssignmentType;
            set
            {
                if( _responsibleAssignmentType == value )
                    return;

                _responsibleAssignmentType = value; OnPropertyChanged();
            }
        }

        public string Notes
        {
            get => _notes;
            set
            {
                if( string.Equals( _notes, value, StringComparison.Ordinal ) )
                    return;

                _notes = value; OnPropertyChanged();
            }
        }

        public string SafetyObservations
        {
            get => _safetyObservations;
            set
            {
                if( string.Equals( _safetyObservations, value, StringComparison.Ordinal ) )
                    return;

                _safetyObservations = value; OnPropertyChanged();
            }
        }

        public string QualityObservations
        {
            get => _qualityObservations;
            set
            {
                if( string.Equals( _qualityObservations, value, StringComparison.Ordinal ) )
                    return;

                _qualityObservations = value; OnPropertyChanged();
            }
        }
        
        public SyncState SyncStatus
        {
            get => _syncStatus; 
            set
            {
                if( _syncStatus == value )
                    return;

                _syncStatus = value; OnPropertyChanged();
            }
        }

        /// <summary>
        /// Not stored in the table because of Ignore, so participants must be attached again after
        /// a log is loaded from the database.
        /// </summary>
        [Ignore]
        public IEnumerable<Participant> DailyLogParticipants
        {
            get => _dailyLogParticipants;
            set
            {
                if( _dailyLogParticipants == value )
                    return;

                _dailyLogParticipants = value; OnPropertyChanged();
            }
        }

        #endregion

        #region INotifyPropertyChanged Members 

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this without
        /// arguments. The CreatedDateTime setter passes a name explicitly to announce a different
        /// property.
        /// </summary>
        protected void OnPropertyChanged( [CallerMemberName] string propertyName = null )
        {
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
        }

        #endregion
    }

    /// <summary>
    /// An observable list of T labelled with a key of type S, for use as one group in a grouped
    /// list. Key is fixed at construction, while items can still be added or removed through the
    /// collection.
    /// </summary>
    public class DailyLogGroup<S, T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
        public S Key { get; }

        /// <summary>
        /// Starts as true and is not computed from the items. It changes only when callers assign
        /// it, and a group with items still reports true until then.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _hasNoWork = true;
        public bool HasNoWork 
        { 
            get => _hasNoWork; 
            set
            {
                if( _hasNoWork == value )
                    return;

                _hasNoWork = value; 

                // Uses ObservableCollection's protected PropertyChanged raiser, since this class
                // has no event of its own.
                OnPropertyChanged( new PropertyChangedEventArgs( nameof( HasNoWork ) ) );
            }
        }

        /// <summary>
        /// The base constructor copies the given items into the new collection, so later changes to
        /// the source sequence do not appear in the group.
        /// </summary>
        public DailyLogGroup( S key, IEnumerable<T> items ) : base( items )
        {
            Key = key;
        }
    }
}
