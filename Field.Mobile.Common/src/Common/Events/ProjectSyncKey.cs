namespace Common.Events
{
    /// <summary>
    /// The sync event keys for <see cref="Events.SyncChangeRequiredEvent{T}"/>
    /// </summary>
    public enum ProjectSyncKey
    {
        /// <summary>
        /// No sync action occuring
        /// </summary>
        None,

        /// <summary>
        /// Project changed
        /// </summary>
        CoreData,

        /// <summary>
        /// Project contacts changed
        /// </summary>
        Contacts,

        /// <summary>
        /// Project settings changed
        /// </summary>
        Settings,

        /// <summary>
        /// Project SpecSections changed
        /// </summary>
        SpecSections,

        /// <summary>
        /// Project equipment changes
        /// </summary>
        Equipment,

        /// <summary>
        /// Project drawing changes
        /// </summary>
        Drawings,

        /// <summary>
        /// Offline run completed
        /// </summary>
        Full,

        /// <summary>
        /// Project Issue Settings changes
        /// </summary>
        IssueSettings,

        /// <summary>
        /// Project Metrics changes
        /// </summary>
        Metrics,

        /// <summary>
        /// PCO settings changes
        /// </summary>
        PCOSettings
    }
}
