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
        Forbidden,

        /// <summary>
        /// Event was raised because posting a daily log, or one of its attachments, failed
        /// </summary>
        PostDailyLog,
        PostDailyLogAttachment,

        /// <summary>
        /// Event was raised because the server refused to delete the record: it is still linked to
        /// another record, or the record it belonged to is gone
        /// </summary>
        ErrorDeletingBecauseAssociatedWithField,
        ErrorDeletingOrphanEntity,

        /// <summary>
        /// Event was raised because the server refused a new record (post) or a change to one
        /// (update)
        /// </summary>
        HttpCallPostError,
        HttpCallUpdateError,

        /// <summary>
        /// Event was raised because a new record could not be created, failed for another reason,
        /// or conflicts with the server's copy
        /// </summary>
        CreateFailed,
        GenericFailure,
        ConflictFailure,
        // An issue's attachment could not be created or its file uploaded.
        CreateFieldAttachment,
        UploadFileAttachment
    }
}
