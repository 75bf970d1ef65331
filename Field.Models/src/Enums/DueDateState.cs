namespace Field.Models.Enums
{
    /// <summary>
    /// Tracks due date states for timeline summaries
    /// </summary>
    public enum DueDateState
    {
        /// <summary>
        /// None is 0 and is listed last, so declaration order does not match numeric order.
        /// </summary>
        OnTrack = 1,
        ComingDue = 2,
        Overdue = 3,

        None = 0,
    }
}
