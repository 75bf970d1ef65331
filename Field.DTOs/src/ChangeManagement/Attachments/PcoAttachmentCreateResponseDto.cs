/*
 * Describes a PCO attachment as returned after a create request. It ties the file to its change
 * order, enterprise and project, and carries a storage id, thumbnail URL, version number, uploader
 * id, name and organization, and a Sas string beside the file metadata. MaxLength(int.MaxValue)
 * imposes no practical limit on these strings.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Attachments
{
    public class PcoAttachmentCreateResponseDto
    {
        public Guid ChangeOrderId { get; set; }

        [MaxLength(int.MaxValue)]
        public string ContentType { get; set; }

        public int EnterpriseId { get; set; }

        public Guid Id { get; set; }

        [MaxLength(int.MaxValue)]
        public string Name { get; set; }

        public long ProjectId { get; set; }

        [MaxLength(int.MaxValue)]
        public string Sas { get; set; }

        /// <summary>
        /// Size is an int here, while the create request carries it as a long.
        /// </summary>
        public int Size { get; set; }
        public Guid StorageId { get; set; }

        [MaxLength(int.MaxValue)]
        public string ThumbnailUrl { get; set; }

        public Guid UploadedUserId { get; set; }

        [MaxLength(int.MaxValue)]
        public string UploadedUserName { get; set; }
        public string UploadedUserOrganization { get; set; }
        public DateTime UploadedDateTime { get; set; }
        public int Version { get; set; }
    }
}
