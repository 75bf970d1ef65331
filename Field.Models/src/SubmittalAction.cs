namespace Field.Models
{
    /// <summary>
    /// Tracks what actions are required for a new status/state
    /// </summary>
    public enum SubmittalAction
    {
        /// <summary>
        /// Issue is 0, so an unset action field reads as Issue rather than "no action".
        /// </summary>
        Issue = 0,
        Submit = 1,
        SendForReview = 2,
        RejectAndCreateRevision = 3,
        Approve = 4,
        Reject = 5,
        CreateARevision = 6,
        CloseAndNotify = 7,
        Release = 8,
    }
}
