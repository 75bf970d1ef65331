namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Background state of base64 attachment file download
    /// </summary>
    public enum BackgroundDownloadState
    {
        /// <summary>
        /// No command set
        /// </summary>
        None,

        /// <summary>
        /// Indicates background download was started
        /// </summary>
        DownloadStarted,

        /// <summary>
        /// Indicates background download was completed
        /// </summary>
        DownloadCompleted
    }
}
