namespace Common.Events
{
    /// <summary>
    /// The sync event keys for <see cref="Events.SyncChangeRequiredEvent{T}"/>
    /// </summary>
    public enum DrawingSyncKey
    {
        /// <summary>
        /// Nothing changed
        /// </summary>
        None,
        /// <summary>
        /// The drawings changed
        /// </summary>
        Drawings,
        /// <summary>
        /// The drawing core data changed
        /// </summary>
        CoreData,
        /// <summary>
        /// Versions attached to a drawing changed
        /// </summary>
        Versions,
        /// <summary>
        /// Versions attached to ALL drawings changed
        /// </summary>
        VersionsAll,
        /// <summary>
        /// Disciplines of a drawing changed
        /// </summary>
        Disciplines,
        /// <summary>
        /// Sets of a drawing changed
        /// </summary>
        Sets,
        /// <summary>
        /// Revisions of a drawing changed
        /// </summary>
        Revisions,
        /// <summary>
        /// Blob(s) of a drawing changed
        /// </summary>
        Blobs,
        /// <summary>
        /// Pushed Version of a drawing changed
        /// </summary>
        PushedVersion,
        /// <summary>
        /// The drawings setting changed
        /// </summary>
        Settings,
        /// <summary>
        /// Areas attached to a drawing changed
        /// </summary>
        Areas,
        /// <summary>
        /// The server rejected the drawing changes that were sent
        /// </summary>
        ChangesRejected
    }
}
