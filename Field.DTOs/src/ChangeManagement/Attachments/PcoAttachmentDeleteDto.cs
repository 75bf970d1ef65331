using System;

namespace Field.DTOs.ChangeManagement.Attachments
{
    /// <summary>
    /// Deletion payload, naming the attachment by Id only.
    /// </summary>
    public class PcoAttachmentDeleteDto
    {
        public Guid Id { get; set; }
    }
}
