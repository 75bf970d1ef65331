/*
 * Extends AttachmentDto with the attachment's content object in AttachmentContent.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ExpandedAttachmentDto : AttachmentDto
    {
        public AttachmentContentDto AttachmentContent { get; set; }
    }
}
