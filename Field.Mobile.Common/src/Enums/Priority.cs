namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Priority of module records
    /// </summary>
    public enum Priority
    {
        /// <summary>
        /// Low priority
        /// </summary>
        Low,
        /// <summary>
        /// Medium priority
        /// </summary>
        Medium,
        /// <summary>
        /// High priority
        /// </summary>
        High
    }
}
