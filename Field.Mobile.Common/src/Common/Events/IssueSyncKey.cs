namespace Common.Events
{
    /// <summary>
    /// The sync event keys for Issue Module
    /// </summary>
    public enum IssueSyncKey
    {
        /// <summary>
        /// Represents nothing
        /// </summary>
        None,

        /// <summary>
        /// Issue list
        /// </summary>
        IssueList,

        /// <summary>
        /// Issue core data is changed
        /// </summary>
        CoreData,

        /// <summary>
        /// Issue related records is changed
        /// </summary>
        RelatedRecords,

        /// <summary>
        /// Issue comments is changed
        /// </summary>
        Comments,

        /// <summary>
        /// Issue highlight activity logs is changed
        /// </summary>
        HighlightActivityLogs
    }
}
