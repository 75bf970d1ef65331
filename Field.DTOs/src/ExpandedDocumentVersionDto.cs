namespace Field.DTOs
{
    /// <summary>
    /// This inherits the DocumentVersionDto to include Blob:(DocumentBlobDto) properties.
    /// </summary>
    public class ExpandedDocumentVersionDto : DocumentVersionDto
    {
        /// <summary>
        /// This is the DocumentBlobDto properties.
        /// </summary>
        public DocumentBlobDto Blob { get; set; }
    }
}
