/*
 * Stores and reads DocumentVersion rows in the local SQLite database, keyed by server Id, BlobId,
 * owning document or ClientId GUID. Lookups go through the base Query helper. Upsert, server
 * update and failure marking each find the stored row by ClientId inside one RunInTransaction call
 * and write in that same transaction. Rows with IsPendingSend set are listed by GetAllUnsent, and
 * GetAllFailedToSend delegates to the shared send-error reader.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models;
using SQLite;
using System.Linq;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// Document Version repository class
    /// </summary>
    public class DocumentVersionRepository : BaseRepository<DocumentVersion, long>, IDocumentVersionRepository
    {
        /// <summary>
        /// Matches a row that shares the item's ClientId, or that shares a non-zero Id. The r.Id !=
        /// 0 test stops an unsaved item with Id 0 from matching other rows by Id; such an item with
        /// ClientId G matches only rows whose ClientId is G.
        /// </summary>
        protected override Expression<Func<DocumentVersion, bool>> FindQuery(DocumentVersion item)
        {
            return r => r.ClientId == item.ClientId || (r.Id != 0 && r.Id == item.Id);
        }

        protected override Expression<Func<DocumentVersion, bool>> FindQueryById(long id)
        {
            return r => r.Id == id;
        }

        /// <summary>
        /// Returns the first version with this BlobId, or null when none exists.
        /// </summary>
        public async Task<DocumentVersion> FindByBlobId(long blobId, CancellationToken token)
        {
            var sql = @"SELECT * FROM DocumentVersion 
                         WHERE BlobId == ?";
            return (await Query<DocumentVersion>(sql, token, blobId).ConfigureAwait(false)).FirstOrDefault();
        }

        /// <summary>
        /// Returns every version of the document, including any deleted or pending-delete ones,
        /// because the query has no flag filter.
        /// </summary>
        public async Task<List<DocumentVersion>> ReadAllForDocument(long documentId, CancellationToken token)
        {
            var sql = @"SELECT * FROM DocumentVersion 
                         WHERE DocumentId == ?";

            return await Query<DocumentVersion>(sql, token, documentId).ConfigureAwait(false);
        }

        /// <summary>
        /// Inserts version when no stored row has its ClientId. Otherwise it copies version onto
        /// the stored row and updates that row, all in one transaction.
        /// </summary>
        public async Task UpsertByClientId(DocumentVersion version, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var result = trans.Find<DocumentVersion>(record => record.ClientId.Equals(version.ClientId));

                if (result == null)
                {
                    trans.Insert(version);
                }
                else
                {
                    result.Copy(version);
                    trans.Update(result);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Includes every row whose IsPendingSend is 1, whatever its delete flags.
        /// </summary>
        public async Task<List<DocumentVersion>> GetAllUnsent(CancellationToken token)
        {
            var sql = @"SELECT * FROM DocumentVersion WHERE IsPendingSend == 1";

            return await Query<DocumentVersion>(sql, token);
        }

        public async Task<List<DocumentVersion>> GetAllFailedToSend(CancellationToken token)
        {
            var versions = await ReadAllRecordsWithSendError<DocumentVersion>("DocumentVersion", token).ConfigureAwait(false);
            return versions;
        }

        /// <summary>
        /// The ?? fallback guarantees that callers receive a list rather than null.
        /// </summary>
        public async Task<List<DocumentVersion>> GetAllByDocumentClientId(Guid documentClientId, CancellationToken token)
        {
            var sql = @"SELECT * FROM DocumentVersion WHERE DocumentClientId == ?";

            var results = await Query<DocumentVersion>(sql, token, documentClientId);

            return results ?? new List<DocumentVersion>();
        }

        /// <summary>
        /// Only a version already stored under the same ClientId is touched, and a stored row
        /// flagged IsPendingDelete is deleted. Otherwise the incoming version takes the stored
        /// row's Annotations, is marked as sent, and is written.
        /// </summary>
        public async Task UpdateFromServer(DocumentVersion version, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var result = trans.Find<DocumentVersion>(record => record.ClientId.Equals(version.ClientId));

                // We only save records that have been previously sent
                if (result == null) return;

                //if this record is pending delete, we actually delete it from database.
                if (result.IsPendingDelete)
                {
                    trans.Delete(result);
                }
                else
                {
                    //this is an exception. ff we are receiving a annotation sent from server that means that the client's document version who is viewing this document
                    //requested an Annotation, and we have to keep it stored in the database so it can be visible to the client
                    version.Annotations = result.Annotations;

                    version.MarkAsSent();
                    trans.Update(version);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Marks the stored version with this ClientId as failed to send. An unknown ClientId
        /// leaves the table unchanged.
        /// </summary>
        public async Task UpdateFailedToSend(Guid documentVersionClientId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var result = trans.Find<DocumentVersion>(record => record.ClientId.Equals(documentVersionClientId));

                if (result != null)
                {
                    result.MarkAsFailedSend();
                    trans.Update(result);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns null when no row has versionId; the ?. also guards against a null result from
        /// Query.
        /// </summary>
        public async Task<DocumentVersion> ReadById(long versionId, CancellationToken token)
        {
            var sql = @"SELECT * 
                         FROM DocumentVersion 
                         WHERE Id == ?";

            var result = await Query<DocumentVersion>(sql, token, versionId).ConfigureAwait(false);

            return result?.FirstOrDefault();
        }

    }
}
