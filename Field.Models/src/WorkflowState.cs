namespace Field.Models
{
    /// <summary>
    /// Tracks the common state of Workflow items.
    /// </summary>
    public enum WorkflowState
    {
        Draft = 0,
        Sent = 1,
        Forwarded = 2,
        Answered = 3,
        Responded = 4,
        AnswerMarked = 5,
        Closed = 6,
        /// <summary>
        /// Pending and Unsent keep their values for existing data; new states take 9 or above.
        /// </summary>
        Pending = 7,   // Deprecated
        Unsent = 8,    // Deprecated
        /// <summary>
        /// States that RFI filters and ball-in-court rules name; the server sends none of them.
        /// </summary>
        Open = 9,
        Hold = 10,
    }
}
