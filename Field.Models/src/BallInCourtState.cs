namespace Field.Models
{
    /// <summary>
    /// Tracks who is in court for a reasultant status/state
    /// </summary>
    public enum BallInCourtState
    {
        /// <summary>
        /// Values 7 and 8 stay reserved for stored data even though marked deprecated, so new
        /// members take 10 or above.
        /// </summary>
        None = 0,
        To = 1,
        From = 2,
        Issuer = 3,
        Submitter = 4,
        Reviewer = 5,
        Approver = 6,
        Author = 7,   // deprecated
        Responsible = 8,   // deprecated
        IssuedTo = 9,
        Closed = 10,
        // Issues: the user's own draft, the user's turn, someone else's turn.
        YouDraft = 11,
        You = 12,
        Others = 13,
    }
}
