namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Attachment type for form viewers
    /// </summary>
    public enum AttachmentType
    {
        /// <summary>
        /// Pdf file attachment type
        /// </summary>
        Pdf,

        /// <summary>
        /// Word file attachment type
        /// </summary>
        Word,

        /// <summary>
        /// Excel file attachment type
        /// </summary>
        Excel,

        /// <summary>
        /// Image file attachment type
        /// </summary>
        Image,

        /// <summary>
        /// Other file attachment type
        /// </summary>
        Other
    };
}
