namespace Field.Models.Enums
{
    /// <summary>
    /// Tracks the visible state of a form in order to determine what actions
    /// are possible (see permissions), and to determine what items will appear
    /// in the default filter.
    /// </summary>
    public enum FormState
    {
        /// <summary>
        /// None is 0 for a form with no visible state; only Open and Closed are real states.
        /// </summary>
        None = 0,
        Open = 1,
        Closed = 2,
    }
}
