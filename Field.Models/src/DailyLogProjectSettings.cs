/*
 * Holds one project's daily log settings as a row mapped to a SQLite table, and builds one from a
 * DTO. Each property keeps its value in a private backing field. Its setter calls
 * OnPropertyChanged with the matching PropertyNames entry only when the new value differs from the
 * stored one. MapFromDto creates a fresh instance and assigns every DTO field through those
 * setters.
 */
using System;

using SQLite;

namespace Field.Models
{
    /// <summary>
    /// The attribute reads the TableName constant, so the table mapping and any code that names the
    /// table by string share one value.
    /// </summary>
    [Table( TableName )]
    public class DailyLogProjectSettings : ModelBase
    {
        public const string TableName = "DailyLogProjectSettings";

        private long _id = default(long);
        public long Id
        {
            get { return this._id; }
            set { if (this._id != value) { this._id = value; OnPropertyChanged(PropertyNames.Id); } }
        }

        private Int32 _projectId = default( Int32 );
        public Int32 ProjectId
        {
            get { return this._projectId; }
            set { if (this._projectId != value) { this._projectId = value; OnPropertyChanged(PropertyNames.ProjectId); } }
        }

        private Boolean _useDailyLogs = default( Boolean );
        public Boolean UseDailyLogs
        {
            get { return this._useDailyLogs; }
            set { if (this._useDailyLogs != value) { this._useDailyLogs = value; OnPropertyChanged(PropertyNames.UseDailyLogs); } }
        }

        private Boolean _requiresApproval = default( Boolean );
        public Boolean RequiresApproval
        {
            get { return this._requiresApproval; }
            set { if (this._requiresApproval != value) { this._requiresApproval = value; OnPropertyChanged(PropertyNames.RequiresApproval); } }
        }

        /// <summary>
        /// A null value means no approver is set. The lifted != treats null to null as unchanged,
        /// so no notification fires, while null to a value does fire.
        /// </summary>
        private Guid? _approverGlobalUserId = default( Guid? );
        public Guid? ApproverGlobalUserId
        {
            get { return this._approverGlobalUserId; }
            set { if (this._approverGlobalUserId != value) { this._approverGlobalUserId = value; OnPropertyChanged(PropertyNames.ApproverGlobalUserId); } }
        }

        private Int64? _weatherObservationId = default( Int64? );
        public Int64? WeatherObservationId
        {
            get { return this._weatherObservationId; }
            set { if (this._weatherObservationId != value) { this._weatherObservationId = value; OnPropertyChanged(PropertyNames.WeatherObservationId); } }
        }

        private Int32 _enterpriseId = default( Int32 );
        public Int32 EnterpriseId
        {
            get { return this._enterpriseId; }
            set { if (this._enterpriseId != value) { this._enterpriseId = value; OnPropertyChanged(PropertyNames.EnterpriseId); } }
        }

        /// <summary>
        /// Setters start from default values, so only fields whose DTO value differs from the
        /// default raise a notification. For example, UseDailyLogs false raises none while
        /// ProjectId 42 raises one. A null dto throws NullReferenceException at the first read.
        /// </summary>
        public static DailyLogProjectSettings MapFromDto(DTOs.DailyLogProjectSettingsDto dto)
        {
            var entity = new DailyLogProjectSettings
            {
                Id = dto.Id,
                ProjectId = dto.ProjectId,
                UseDailyLogs = dto.UseDailyLogs,
                RequiresApproval = dto.RequiresApproval,
                ApproverGlobalUserId = dto.ApproverGlobalUserId,
                WeatherObservationId = dto.WeatherObservationId,
                EnterpriseId = dto.EnterpriseId
            };
            return entity;
        }
    }
}
