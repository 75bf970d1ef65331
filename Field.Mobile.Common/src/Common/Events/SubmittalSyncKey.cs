namespace Common.Events
{
    /// <summary>
    /// The sync event keys for Submittal Module
    /// </summary>
    public enum SubmittalSyncKey
    {
        /// <summary>
        /// None of the events are being raised
        /// </summary>
        None,

        /// <summary>
        /// Submittal list is changed
        /// </summary>
        Submittals,

        /// <summary>
        /// Submittal core data is changed
        /// </summary>
        CoreData,

        /// <summary>
        /// Submittal attachments is changed
        /// </summary>
        Attachments,

        /// <summary>
        /// Submittal comments is changed
        /// </summary>
        Comments,

        /// <summary>
        /// Submittal activity logs is changed
        /// </summary>
        ActivityLogs,

        /// <summary>
        /// Submittal highlight activity logs is changed
        /// </summary>
        HighlightActivityLogs,

        /// <summary>
        /// Submittal related records is changed
        /// </summary>
        RelatedRecords,

        /// <summary>
        /// Submittal packages is changed
        /// </summary>
        Packages
    }
}
