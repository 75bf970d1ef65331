/*
 * Request to add a new version of an existing PCO attachment, carrying file bytes and metadata.
 * Unlike the create request, Id here is not nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Attachments
{
    public class PcoAttachmentVersionCreateDto
    {
        [MaxLength(int.MaxValue)]
        public string ContentType { get; set; }

        public byte[] FileBytes { get; set; }
        public Guid Id { get; set; }

        [MaxLength(int.MaxValue)]
        public string Name { get; set; }

        public long Size { get; set; }
    }
}
