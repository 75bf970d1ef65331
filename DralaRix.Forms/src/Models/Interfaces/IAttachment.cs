/*
 * Describes one file attachment record: several identifiers, the enterprise, project and business
 * unit it falls under, file name, type, size and path, creator and creation time, the entity it
 * belongs to, and flags for pending send, send error and pending delete.
 */
using Field.DTOs;
using System;

namespace DralaRix.Forms.Models.Interfaces
{
    public interface IAttachment
    {
        string Id { get; set; }
        string AttachmentId { get; set; }
        int EnterpriseId { get; set; }
        int ProjectId { get; set; }
        long BusinessUnitId { get; set; }
        string FileName { get; set; }
        string FileType { get; set; }
        long FileSize { get; set; }
        Guid CreatedById { get; set; }
        DateTimeOffset CreatedDateTime { get; set; }
        Guid ItemClientId { get; set; }
        string FilePath { get; set; }
        AttachmentEntityType EntityType { get; set; }
        string EntityIdentifiers { get; set; }
        string EntityId { get; set; }
        string ThumbnailUrl { get; set; }
        /// <summary>
        /// Nullable, so an attachment may carry no storage identifier and callers must handle that
        /// case.
        /// </summary>
        Guid? StorageId { get; set; }
        int Version { get; set; }
        byte[] FileBytes { get; set; }
        string AttachedByName { get; set; }
        Guid ClientId { get; set; }
        bool IsPendingSend { get; set; }
        bool HasSendError { get; set; }
        bool IsPendingDelete { get; set; }
    }
}
