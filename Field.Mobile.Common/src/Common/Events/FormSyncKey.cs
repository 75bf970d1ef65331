namespace Common.Events
{
    /// <summary>
    /// The sync event keys for <see cref="Events.SyncChangeRequiredEvent{T}"/>
    /// </summary>
    public enum FormSyncKey
    {
        /// <summary>
        /// No change
        /// </summary>
        None,
        /// <summary>
        /// Form templates
        /// </summary>
        Templates,
        /// <summary>
        /// Form core data is changed
        /// </summary>
        CoreData,
        /// <summary>
        /// Form related records is changed
        /// </summary>
        RelatedRecords
    }
}
