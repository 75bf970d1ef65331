namespace Common.Events
{
    /// <summary>
    /// The key of the event represents the state of the download
    /// </summary>
    public enum FileSyncKey 
    {
        /// <summary>
        /// No events occured
        /// </summary>
        None,

        /// <summary>
        /// Download succeeded
        /// <remarks>Allowed one non-key event argument of type IDownloadFile</remarks>
        /// </summary>
        Completed,

        /// <summary>
        /// Download failed
        /// </summary>
        Failed
    }
}
