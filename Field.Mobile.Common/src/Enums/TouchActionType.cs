namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Lists possible touch action types
    /// </summary>
    public enum TouchActionType
    {
        /// <summary>
        /// No touch
        /// </summary>
        Entered,
        /// <summary>
        /// Normal touch
        /// </summary>
        Pressed,
        /// <summary>
        /// Swipe touch
        /// </summary>
        Moved,
        /// <summary>
        /// Stopped touch
        /// </summary>
        Released,
        /// <summary>
        /// No touch
        /// </summary>
        Exited,
        /// <summary>
        /// Touch cancelled
        /// </summary>
        Cancelled
    }
}
