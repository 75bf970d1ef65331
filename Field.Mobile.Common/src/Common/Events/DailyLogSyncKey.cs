namespace Common.Events
{
    /// <summary>
    /// The sync event keys for <see cref="Events.SyncChangeRequiredEvent{T}"/>
    /// </summary>
    public enum DailyLogSyncKey
    {
        /// <summary>
        /// No change
        /// </summary>
        None,
        /// <summary>
        /// Daily log list is changed
        /// </summary>
        DailyLogs,
        /// <summary>
        /// Daily log core data is changed
        /// </summary>
        CoreData,
        /// <summary>
        /// Daily log attachments is changed
        /// </summary>
        Attachments,
        /// <summary>
        /// Daily log work logs is changed
        /// </summary>
        WorkLogs,
        /// <summary>
        /// Daily log activity logs is changed
        /// </summary>
        ActivityLogs,
        /// <summary>
        /// Daily log equipment logs is changed
        /// </summary>
        EquipmentLogs,
        /// <summary>
        /// Daily log notes is changed
        /// </summary>
        Notes,
        /// <summary>
        /// Daily log call logs is changed
        /// </summary>
        CallLogs,
        /// <summary>
        /// Daily log weather is changed
        /// </summary>
        Weather,
        /// <summary>
        /// Daily log capture weather is changed
        /// </summary>
        CapturedWeather,
        /// <summary>
        /// Daily log capture weather summary is changed
        /// </summary>
        CapturedWeatherSummary,
        /// <summary>
        /// Daily log schedule settings is changed
        /// </summary>
        Settings
    }
}
