/*
 * Declares the async attachment store, with attachments scoped by a project item identifier
 * together with an AttachmentEntityType. Reads return attachments for an item, issue attachments
 * for a project, and those pending send or with send errors, by entity id, item client Guid or
 * overall. Writes upsert lists, apply server updates, mark failures and delete an item's
 * attachments; a file path lookup returns a string by client Guid.
 */
using Field.DTOs;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IAttachmentRepository : IRepository<Attachment>
    {
        Task<List<Attachment>> ReadAttachments(ProjectItemIdentifier itemIdentifier, AttachmentEntityType entityType, CancellationToken token);

        Task<List<Attachment>> ReadIssueAttachmentsForProject(ProjectIdentifier projectIdentifier, CancellationToken token);

        Task UpsertAttachments(List<Attachment> attachments, CancellationToken token);

        Task UpdateFromServer(Attachment attachment, CancellationToken token);

        Task<List<Attachment>> GetAllAttachmentsPendingSendByEntityId(long entityId, AttachmentEntityType entityType, CancellationToken token);

        Task<List<Attachment>> GetAllAttachmentsPendingSendByItemClientId(Guid clientId, AttachmentEntityType entityType, CancellationToken token);

        Task<List<Attachment>> GetAllAttachmentsPendingSend(CancellationToken token);

        Task<List<Attachment>> GetAllAttachmentsWithSendError(CancellationToken token);

        Task<string> GetFilePath(Guid clientId, CancellationToken token);

        Task UpdateFailedToSend(Attachment attachment, CancellationToken token);

        /// <summary>
        /// The connection is optional, defaulting to null.
        /// </summary>
        Task<int> DeleteAttachmentsForItem(ProjectItemIdentifier itemIdentifier, AttachmentEntityType entityType, CancellationToken token, SQLiteConnection transaction = null);
    }
}
