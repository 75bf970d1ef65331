/*
 * Describes one version of a PCO attachment: the same fields as PcoAttachmentDto plus a Url
 * string, linking it to its change order, enterprise and project with uploader details and a
 * version number.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Attachments
{
    public class PcoAttachmentVersionDto
    {
        public Guid ChangeOrderId { get; set; }

        [MaxLength(int.MaxValue)]
        public string ContentType { get; set; }

        public int EnterpriseId { get; set; }

        public Guid Id { get; set; }

        [MaxLength(int.MaxValue)]
        public string Name { get; set; }

        public long ProjectId { get; set; }

        public int Size { get; set; }
        public Guid StorageId { get; set; }

        [MaxLength(int.MaxValue)]
        public string ThumbnailUrl { get; set; }

        /// <summary>
        /// Url appears only on this version shape, not on PcoAttachmentDto or the create response.
        /// </summary>
        [MaxLength(int.MaxValue)]
        public string Url { get; set; }
        public Guid UploadedUserId { get; set; }

        [MaxLength(int.MaxValue)]
        public string UploadedUserName { get; set; }
        public string UploadedUserOrganization { get; set; }
        public DateTime UploadedDateTime { get; set; }
        public int Version { get; set; }
    }
}
