namespace Field.Models
{
    /// <summary>
    /// Tracks the state that a DailyLog is in in order to control permissions
    /// and state transitions at a high level
    /// </summary>
    public enum DailyLogState
    {
        /// <summary>
        /// Created is 0, so a default-initialised value reads as a newly created log.
        /// </summary>
        Created = 0,
        Opened = 1,
        Submitted = 2,
        Approved = 3,
        HasNoWork = 4,
    }
}
