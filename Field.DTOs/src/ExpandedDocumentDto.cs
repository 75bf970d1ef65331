namespace Field.DTOs
{
    /// <summary>
    /// This inherits the DocumentDto to include CurrentVersion: properties.
    /// </summary>
    public class ExpandedDocumentDto : DocumentDto
    {
        /// <summary>
        /// This takes DocumentVersionDto properties.
        /// </summary>
        public DocumentVersionDto CurrentVersion { get; set; }
    }
}
