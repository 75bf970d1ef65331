namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Directionality of a swipe gesture
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// No directionality instantiated
        /// </summary>
        None,
        /// <summary>
        /// Upward directionality
        /// </summary>
        Up,
        /// <summary>
        /// Downward directionality
        /// </summary>
        Down,
        /// <summary>
        /// To the left
        /// </summary>
        Left,
        /// <summary>
        /// To the right
        /// </summary>
        Right
    }
}
