namespace Common.Events
{
    /// <summary>
    /// The sync event keys for <see cref="Events.SyncRequiredEvent{T}"/>
    /// </summary>
    public enum SyncKey
    {
        /// <summary>
        /// Represents nothing
        /// </summary>
        None,
        /// <summary>
        /// Companies
        /// </summary>
        Companies,
        /// <summary>
        /// Forms
        /// </summary>
        Forms,
        /// <summary>
        /// Form templates
        /// </summary>
        FormTemplates,
        /// <summary>
        /// Tags
        /// </summary>
        Tags,
        /// <summary>
        /// Banners
        /// </summary>
        Banners,

        /// <summary>
        /// Online
        /// </summary>
        Succeeded,

        /// <summary>
        /// Offline
        /// </summary>
        Failed
    }
}
