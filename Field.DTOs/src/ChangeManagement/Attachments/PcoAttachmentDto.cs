/*
 * Describes a stored PCO attachment with the same fields as the create response except the Sas
 * string. It links the file to its change order, enterprise and project, and records storage id,
 * thumbnail URL, version and who uploaded it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Attachments
{
    public class PcoAttachmentDto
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

        public Guid UploadedUserId { get; set; }

        [MaxLength(int.MaxValue)]
        public string UploadedUserName { get; set; }
        public string UploadedUserOrganization { get; set; }
        /// <summary>
        /// A DateTime carries no offset, unlike the DateTimeOffset stamps in IAuditedItem.
        /// </summary>
        public DateTime UploadedDateTime { get; set; }
        public int Version { get; set; }
    }
}
