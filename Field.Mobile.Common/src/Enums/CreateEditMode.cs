namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Lists create and edit modes
    /// </summary>
    public enum CreateEditMode
    {
        /// <summary>
        /// Create new
        /// </summary>
        Create,
        /// <summary>
        /// Edit existing
        /// </summary>
        Edit,
        /// <summary>
        /// Edit draft
        /// </summary>
        EditDraft
    }
}
