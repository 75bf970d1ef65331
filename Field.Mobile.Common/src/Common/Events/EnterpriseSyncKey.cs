namespace Common.Events
{
    /// <summary>
    /// The sync event keys for <see cref="Events.SyncChangeRequiredEvent{T}"/>
    /// </summary>
    public enum EnterpriseSyncKey
    {
        /// <summary>
        /// No change
        /// </summary>
        None,
        /// <summary>
        /// Ids changed
        /// </summary>
        Ids,
        /// <summary>
        /// Contacts changed
        /// </summary>
        Contacts,
        /// <summary>
        /// DocTypes changed
        /// </summary>
        DocTypes,
        /// <summary>
        /// StatusCodes changed
        /// </summary>
        StatusCodes,
        /// <summary>
        /// Organizations changed
        /// </summary>
        Organizations,
        /// <summary>
        /// CustomResourceStrings changed
        /// </summary>
        CustomResourceStrings

    }
}
