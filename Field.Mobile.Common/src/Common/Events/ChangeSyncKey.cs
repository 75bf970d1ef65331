namespace Common.Events
{
    /// <summary>
    /// The sync event keys for <see cref="Events.SyncChangeRequiredEvent{T}"/>.
    /// These events differentiate from others because the raiser doesn't know whether
    /// subscribers are offline or not
    /// </summary>
    public enum ChangeSyncKey
    {
        /// <summary>
        /// No change
        /// </summary>
        None,

        /// <summary>
        /// PCO log is changed
        /// </summary>
        PCOLog,

        /// <summary>
        /// PCO core data is changed
        /// </summary>
        PCOCoreData,

        /// <summary>
        /// PCO related records is changed
        /// </summary>
        RelatedRecords
    }
}
