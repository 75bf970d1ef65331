namespace Common.Events
{
    /// <summary>
    /// What the app should expect from the parameter of <see cref="Events.SyncFailedEvent"/>
    /// </summary>
    public enum FailedSyncKey
    {
        /// <summary>
        /// Event wasn't raised for failure
        /// </summary>
        None,

        /// <summary>
        /// Event was raised because device was offline
        /// </summary>
        Offline,

        /// <summary>
        /// Event was raised because resource wasn't found
        /// </summary>
        NotFound,

        /// <summary>
        /// Event was raised because resource wasn't authorized or contact was not authorized
        /// </summary>
        UnAuthorized,

        /// <summary>
        /// Event was raised because an error occured
        /// </summary>
        ErrorOccured,

        /// <summary>
        /// Event was raised because resource action is forbidden
        /// </summary>
        Forbidden
    }
}
