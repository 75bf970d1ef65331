namespace Field.Models
{
    /// <summary>
    /// Tracks what persistence locations are possible for people values
    /// </summary>
    public enum SubmittalField
    {
        /// <summary>
        /// Approver is 0, so a default-initialised field points at the approver location.
        /// </summary>
        Approver = 0,
        Reviewer = 1,
        Submitter = 2,
        DueFromSubmitter = 3,
        DueToSubmitter = 4,
        DueToApprover = 5,
        DueFromApprover = 6,
        DueOnSiteBy = 7,
    }
}
