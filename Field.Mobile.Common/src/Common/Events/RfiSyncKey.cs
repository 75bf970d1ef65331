namespace Common.Events
{
    /// <summary>
    /// The sync event keys for RFI Module
    /// </summary>
    public enum RfiSyncKey
    {
        /// <summary>
        /// None of the events are being raised
        /// </summary>
        None,

        /// <summary>
        /// RFI list is changed
        /// </summary>
        Rfis,

        /// <summary>
        /// RFI core data is changed
        /// </summary>
        CoreData,

        /// <summary>
        /// RFI responses is changed
        /// </summary>
        Responses,

        /// <summary>
        /// RFI attachments is changed
        /// </summary>
        Attachments,

        /// <summary>
        /// RFI comments is changed
        /// </summary>
        Comments,

        /// <summary>
        /// RFI activity logs is changed
        /// </summary>
        ActivityLogs,

        /// <summary>
        /// RFI change logs is changed
        /// </summary>
        ChangeLogs,

        /// <summary>
        /// RFI related records is changed
        /// </summary>
        RelatedRecords,

        /// <summary>
        /// RFI highlight activity logs is changed
        /// </summary>
        HighlightActivityLogs
    }
}
