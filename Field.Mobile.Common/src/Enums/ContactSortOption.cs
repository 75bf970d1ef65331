namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Sort options for contacts
    /// </summary>
    public enum ContactSortOption
    {
        /// <summary>
        /// No sort option
        /// </summary>
        None,

        /// <summary>
        /// Sort by first name
        /// </summary>
        FirstName,

        /// <summary>
        /// Sort by last name
        /// </summary>
        LastName
    }
}
