namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Access type of document
    /// </summary>
    public enum FolderContentItemAccessType
    {
        /// <summary>
        /// Private folder content item
        /// </summary>
        Private,

        /// <summary>
        /// Public folder content item
        /// </summary>
        Public
    }

    /// <summary>
    /// Content item object type
    /// </summary>
    public enum FolderContentItemObjectType
    {
        /// <summary>
        /// Folder type object
        /// </summary>
        Folder = 3,

        /// <summary>
        /// Document type object
        /// </summary>
        Document = 4
    }
}
