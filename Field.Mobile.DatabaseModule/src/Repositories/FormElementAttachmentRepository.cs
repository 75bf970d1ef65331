/*
 * Stores attachments of form elements in the FormElementAttachment table, keyed by their ClientId
 * Guid. Read methods select by send flags, form instance or element and storage id, and turn a
 * null query result into an empty list or null. UpdateFromServer and UpdateFailedToSend each run
 * in one transaction that finds the local row by ClientId, changes its send state and writes it
 * back. The delete method can join a caller's open SQLite connection instead of running on its
 * own.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class FormElementAttachmentRepository : BaseRepository<FormElementAttachment, Guid>, IFormElementAttachmentRepository
    {
        public async Task<List<FormElementAttachment>> GetAllAttachmentsPendingSend(CancellationToken token)
        {
            var sql = $@"SELECT *
                      FROM FormElementAttachment
                      WHERE IsPendingSend == 1";

            var results = await Query<FormElementAttachment>(sql, token).ConfigureAwait(false);
            return results ?? new List<FormElementAttachment>();
        }

        public async Task<List<FormElementAttachment>> GetAllAttachmentsWithSendError(CancellationToken token)
        {
            var sql = $@"SELECT *
                      FROM FormElementAttachment
                      WHERE HasSendError == 1";

            var results = await Query<FormElementAttachment>(sql, token).ConfigureAwait(false);
            return results ?? new List<FormElementAttachment>();
        }

        public async Task<List<FormElementAttachment>> ReadFormElementAttachmentsForFormInstanceId(Guid formInstanceId, CancellationToken token = default)
        {
            var sql = $@"SELECT *
                      FROM FormElementAttachment
                      WHERE FormInstanceId == ?";

            var results = await Query<FormElementAttachment>(sql, token, formInstanceId).ConfigureAwait(false);
            return results ?? new List<FormElementAttachment>();
        }

        public async Task<FormElementAttachment> ReadFormElementAttachmentByStorageId(string elementId, Guid storageId, CancellationToken token = default)
        {
            var sql = $@"SELECT *
                      FROM FormElementAttachment
                      WHERE FormElementId == ? AND StorageId == ?";

            var results = await Query<FormElementAttachment>(sql, token, elementId, storageId).ConfigureAwait(false);
            // Several rows may match; only the first from the query is returned, or null when none
            // do.
            return results?.FirstOrDefault();
        }

        /// <summary>
        /// Copies the server's StorageId onto the local row and marks it sent within one
        /// transaction, so the find and the update see the same row; no local row means no change.
        /// </summary>
        public async Task UpdateFromServer(FormElementAttachment formAttachment, CancellationToken token)
        {
            await RunInTransaction((trans) =>
            {
                var localRecord = trans.Find<FormElementAttachment>(record => record.ClientId.Equals(formAttachment.ClientId));
                if (localRecord != null)
                {
                    localRecord.StorageId = formAttachment.StorageId;
                    localRecord.MarkAsSent();

                    trans.Update(localRecord);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// The Guid is the attachment's ClientId; a missing row is skipped without error.
        /// </summary>
        public async Task UpdateFailedToSend(Guid formElementAttachment, CancellationToken token)
        {
            await RunInTransaction((trans) =>
            {
                var localRecord = trans.Find<FormElementAttachment>(record => record.ClientId.Equals(formElementAttachment));
                if (localRecord != null)
                {
                    localRecord.MarkAsFailedSend();

                    trans.Update(localRecord);
                }
            }, token).ConfigureAwait(false);
        }

        protected override Expression<Func<FormElementAttachment, bool>> FindQuery(FormElementAttachment item)
        {
            // FindQuery and FindQueryById both match on ClientId, which is the Guid key of this
            // repository.
            return x => (x.ClientId == item.ClientId);
        }

        protected override Expression<Func<FormElementAttachment, bool>> FindQueryById(Guid id)
        {
            return x => x.ClientId == id;
        }

        /// <summary>
        /// Deletes every attachment whose FormInstanceId equals the given Guid.
        /// </summary>
        public async Task<int> DeleteElementsAttachmentsByFormElementId(Guid formInstanceId, CancellationToken token, SQLiteConnection transaction = null)
        {
            var sql = $@"DELETE
                      FROM FormElementAttachment
                      WHERE FormInstanceId == ?";

            int result;
            // With a connection passed in, the delete runs synchronously on it so it joins the
            // caller's transaction; without one it runs through the inherited Execute.
            if (transaction != null)
                result = transaction.Execute(sql, formInstanceId);
            else
                result = await Execute(sql, token, formInstanceId).ConfigureAwait(false);

            return result;
        }
    }
}
