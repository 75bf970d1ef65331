namespace Common.Events
{
    /// <summary>
    /// The sync event keys for PhotoManagement Module
    /// </summary>
    public enum PhotoManagementSyncKey
    {
        /// <summary>
        /// None of the events are being raised
        /// </summary>
        None,

        /// <summary>
        /// Photos key being raised
        /// </summary>
        Photos,

        /// <summary>
        /// Albums key being raised
        /// </summary>
        Albums,

        /// <summary>
        /// Album contents key ebing raised
        /// </summary>
        AlbumContent,

        /// <summary>
        /// When an error occurs from Service or no EquipmentID
        /// </summary>
        ErrorOccured,

        /// <summary>
        /// For Unauthorized access
        /// </summary>
        UnAuthorized,

        /// <summary>
        /// Throws PdfSource to PDFModal Page
        /// </summary>
        UserRequested,

        /// <summary>
        /// Throws to noofPhotosOfEquipment to TimeLine Page
        /// </summary>
        Timeline,

        /// <summary>
        /// Get Tags from PhotoMgmt
        /// </summary>
        Tags,

        /// <summary>
        /// Photos pushed and pulled back; no photo was waiting to be pushed (on a refresh the user
        /// asked for, or in the background)
        /// </summary>
        PushSuccessful,
        Record_NoPendingPush,
        Record_NoPendingPush_UserRequested,

        /// <summary>
        /// The timeline's photos were pulled from the server; more of them are to be paged in
        /// </summary>
        TimelineSync,
        LoadMore
    }
}
