namespace Common.Events
{
    /// <summary>
    /// The sync event key for Document Control module
    /// </summary>
    public enum DocumentControlSyncKey
    {
        /// <summary>
        /// No change is occurring
        /// </summary>
        None,

        /// <summary>
        /// Folder content meta data was changed
        /// </summary>
        FolderMetaData,

        /// <summary>
        /// Contents of the folder are being changed
        /// </summary>
        Contents,

        /// <summary>
        /// Comments for a content item are being changed
        /// </summary>
        Comments,

        /// <summary>
        /// Content item activity log entries are occuring
        /// </summary>
        ActivityLogs
    }
}
