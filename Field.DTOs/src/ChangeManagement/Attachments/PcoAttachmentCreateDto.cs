/*
 * Request body for adding a PCO attachment: raw file bytes plus content type, name, size and an
 * optional Id. MaxLength(int.MaxValue) on the strings sets no practical length limit.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Attachments
{
    public class PcoAttachmentCreateDto
    {
        [MaxLength(int.MaxValue)]
        public string ContentType { get; set; }
        public byte[] FileBytes { get; set; }

        public Guid? Id { get; set; }

        [MaxLength(int.MaxValue)]
        public string Name { get; set; }

        public long Size { get; set; }
    }
}
