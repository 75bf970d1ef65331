/*
 * Lists, in seconds, the minimum gap between background pulls of each kind of data. Each property
 * starts at one of the two constants, so a new instance, or a property missing from the stored
 * JSON, keeps that default. The class holds no logic: each delay is a plain settable number read
 * per data kind.
 */
namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// Seconds that must pass after a pull of each kind of data before a background pull of the
    /// same data runs again; a pull the user asks for ignores them. Stored as JSON in the
    /// settings, so a stored value wins over these defaults.
    /// </summary>
    public class SyncDelay
    {
        /// <summary>
        /// Lists and items change often; enterprise data, settings and lookups seldom.
        /// </summary>
        public const int DefaultDelaySeconds = 60;
        /// <summary>
        /// Five times the regular delay: 300 seconds is five minutes, against one minute for
        /// DefaultDelaySeconds.
        /// </summary>
        public const int DefaultSlowDelaySeconds = 300;

        /// <summary>
        /// With the 60-second default, after a background pull of activity logs at second 0, the
        /// next one may run from second 60 on.
        /// </summary>
        public int ActivityLogsSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int AlbumSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        /// <summary>
        /// Banner messages use the slow delay, so background pulls of them run at most once every
        /// 300 seconds.
        /// </summary>
        public int BannerMessagesSyncDelaySeconds { get; set; } = DefaultSlowDelaySeconds;
        public int DailyLogsActivitySyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int DailyLogsCallSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int DailyLogsCapturedWeatherSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int DailyLogsEquipmentSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int DailyLogsNotesSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        /// <summary>
        /// The daily log itself and each of its parts (activity, calls, captured weather,
        /// equipment, notes, weather, work) have separate delays, and all of them start at 60
        /// seconds.
        /// </summary>
        public int DailyLogsSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int DailyLogsWeatherSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int DailyLogsWorkSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int DocumentSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int DrawingAreaSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int DrawingManagementSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int DrawingRevisionSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int DrawingSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int DrawingVersionSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        /// <summary>
        /// Enterprise equipment and the enterprise itself both start at 300 seconds.
        /// </summary>
        public int EnterpriseEquipmentSyncDelaySeconds { get; set; } = DefaultSlowDelaySeconds;
        public int EnterpriseSyncDelaySeconds { get; set; } = DefaultSlowDelaySeconds;
        public int FormInstanceSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        /// <summary>
        /// Form templates use the slow delay, while form instances and project forms use the
        /// 60-second one.
        /// </summary>
        public int FormTemplateSyncDelaySeconds { get; set; } = DefaultSlowDelaySeconds;
        public int IssueCommentsSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int IssueListSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        /// <summary>
        /// Lookup list entities are among the data kinds that start at 300 seconds.
        /// </summary>
        public int LookupListEntitiesSyncDelaySeconds { get; set; } = DefaultSlowDelaySeconds;
        public int PackagesSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int PhotoSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        /// <summary>
        /// The profile and project contacts both start at the 300-second delay.
        /// </summary>
        public int ProfileSyncDelaySeconds { get; set; } = DefaultSlowDelaySeconds;
        public int ProjectContactSyncDelaySeconds { get; set; } = DefaultSlowDelaySeconds;
        public int ProjectFormSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int ProjectIssueSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int ProjectMetricsSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int ProjectRfiSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        /// <summary>
        /// Project settings wait 300 seconds, while the project record itself waits 60.
        /// </summary>
        public int ProjectSettingsSyncDelaySeconds { get; set; } = DefaultSlowDelaySeconds;
        public int ProjectSubmittalSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int ProjectSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int RfiAttachmentsSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int RfiCommentsSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int RfiCoreSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int RfiResponsesSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        /// <summary>
        /// Spec sections also start at the 300-second delay.
        /// </summary>
        public int SpecSectionSyncDelaySeconds { get; set; } = DefaultSlowDelaySeconds;
        public int SubmittalAttachmentsSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int SubmittalCommentsSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int SubmittalRevisionsSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        public int TagSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
        /// <summary>
        /// Changing a default here affects only instances whose stored JSON lacks the property,
        /// because a stored value replaces the initializer.
        /// </summary>
        public int WorkItemSyncDelaySeconds { get; set; } = DefaultDelaySeconds;
    }
}
