/*
 * Response to a version upload, holding only a Sas string.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Attachments
{
    public class PcoAttachmentVersionCreateResponseDto
    {
        [MaxLength(int.MaxValue)]
        public string Sas { get; set; }
    }
}
