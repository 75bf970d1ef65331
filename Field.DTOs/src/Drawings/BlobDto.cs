/*
 * Describes a stored blob: its container, storage id, status, size, SAS string, enterprise and
 * external ids, and audit fields for creation, update and deletion.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Drawings
{
    public class BlobDto
    {
        public long Id { get; set; }
        public long BlobContainerId { get; set; }
        [MaxLength(50)] public string StorageId { get; set; }
        [MaxLength(25)] public string Status { get; set; }
        public long Size { get; set; }
        [MaxLength(int.MaxValue)] public string SAS { get; set; }
        public int EnterpriseId { get; set; }
        public Guid ExternalId { get; set; }
        public bool IsDeleted { get; set; }
        public DateTimeOffset? DeletedDateTime { get; set; }
        public Guid? DeletedByGlobalUserId { get; set; }
        public DateTimeOffset? UpdatedDateTime { get; set; }
        public Guid? UpdatedByGlobalUserId { get; set; }
        /// <summary>
        /// CreatedDateTime and CreatedByGlobalUserId are non-nullable, unlike the update and delete
        /// pairs, which may be null.
        /// </summary>
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid CreatedByGlobalUserId { get; set; }
    }
}
