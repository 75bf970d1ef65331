namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Due state of module records
    /// </summary>
    public enum DueState
    {
        /// <summary>
        /// No due state
        /// </summary>
        None,
        /// <summary>
        /// Record is due
        /// </summary>
        Due,
        /// <summary>
        /// Record is coming due
        /// </summary>
        ComingDue,
        /// <summary>
        /// Record is past due
        /// </summary>
        PastDue
    }
}
