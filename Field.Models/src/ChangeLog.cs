/*
 * Records one field change, a field name with its old and new text values, tied to an enterprise
 * and an activity log entry, and stored in the SQLite table named by TableName. Each setter skips
 * identical values and otherwise calls OnPropertyChanged, so bindings see only real changes.
 * Instances come from MapFromDto or are overwritten through Copy, and equality and hashing depend
 * on Id alone.
 */
using System;
using System.Diagnostics;
using Field.DTOs;
using SQLite;
using Xamarin.Forms;

namespace Field.Models
{
    /// <summary>
    /// The sqlite-net Table attribute maps rows to the table named by the TableName constant, so
    /// changing the constant changes the table this class reads and writes.
    /// </summary>
    [Table(TableName)]
    public class ChangeLog : ModelBase, IEquatable<ChangeLog>
    {
        public const string TableName = "ChangeLog";
        
        /// <summary>
        /// Backing fields are hidden from debugger views, which show the properties instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _id;
        public int Id
        {
            get => _id;
            set
            {
                // Returning early on an equal value means OnPropertyChanged runs only when the
                // stored value actually changes.
                if (_id == value)
                    return;
                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _enterpriseId;
        public int EnterpriseId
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
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long _activityLogId;
        public long ActivityLogId
        {
            get => _activityLogId;
            set
            {
                if (_activityLogId == value)
                    return;
                _activityLogId = value;
                OnPropertyChanged(nameof(ActivityLogId));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _fieldName;
        public string FieldName
        {
            get => _fieldName;
            set
            {
                // Ordinal comparison treats case as significant, so changing "Status" to "status"
                // counts as a change, while two nulls count as equal and raise nothing.
                if (string.Equals(_fieldName, value, StringComparison.Ordinal))
                    return;
                _fieldName = value;
                OnPropertyChanged(nameof(FieldName));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _oldValue;
        public string OldValue
        {
            get => _oldValue;
            set
            {
                if (string.Equals(_oldValue, value, StringComparison.Ordinal))
                    return;
                _oldValue = value;
                OnPropertyChanged(nameof(OldValue));
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _newValue;
        public string NewValue
        {
            get => _newValue;
            set
            {
                if (string.Equals(_newValue, value, StringComparison.Ordinal))
                    return;
                _newValue = value;
                OnPropertyChanged(nameof(NewValue));
            }
        }
        
        
        /// <summary>
        /// Copies the six values straight across with no checks, each assignment going through its
        /// setter on a fresh object.
        /// </summary>
        public static ChangeLog MapFromDto(ChangeLogDto dto)
        {
            return new ChangeLog
            {
                Id = dto.Id,
                EnterpriseId = dto.EnterpriseId,
                ActivityLogId = dto.ActivityLogId,
                FieldName = dto.FieldName,
                OldValue = dto.OldValue,
                NewValue = dto.NewValue
            };
        }

        public override bool Equals(object obj)
        {
            return obj is ChangeLog log && Equals(log);
        }

        /// <summary>
        /// Only Id is compared, so two logs with Id 5 are equal even if their field names or values
        /// differ; the argument must be non-null because its Id is read directly.
        /// </summary>
        public bool Equals(ChangeLog other)
        {
            return Id == other.Id;
        }

        /// <summary>
        /// Overwrites every property in place through the setters, so only values that differ from
        /// the current ones cause notifications.
        /// </summary>
        public void Copy(ChangeLog other)
        {
            Id = other.Id;
            EnterpriseId = other.EnterpriseId;
            ActivityLogId = other.ActivityLogId;
            FieldName = other.FieldName;
            OldValue = other.OldValue;
            NewValue = other.NewValue;
        }

        /// <summary>
        /// Hashes the same single value that Equals compares, so equal logs land in the same hash
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
