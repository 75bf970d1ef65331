/*
 * Stores and reads Document rows in the local SQLite database, matching a record either by its
 * numeric Id or by its ClientId GUID. Read methods send parameterised SQL through the base Query
 * helper, and most list queries leave out rows flagged IsDeleted or IsPendingDelete. Each write
 * runs inside RunInTransaction, so the lookup by ClientId and the insert, update or delete that
 * follows it happen in the same transaction. Rows with IsPendingSend set are listed by
 * GetAllUnsent, server replies are applied by UpdateFromServer, and failures are recorded through
 * UpdateFailedToSend.
 */
using System;
using System.Linq;
using System.Transactions;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models;
using SQLite;

namespace Field.Mobile.DatabaseModule.Repositories
{
	public class DocumentRepository : BaseRepository<Document, long>, IDocumentRepository
	{
        /// <summary>
        /// A record whose Id is 0 is matched by ClientId instead of Id. For example, a Document
        /// with Id 0 and ClientId G yields the predicate ClientId == G, while a Document with Id 42
        /// yields Id == 42.
        /// </summary>
        protected override Expression<Func<Document, bool>> FindQuery(Document item)
        {
            return item.Id == 0 ? FindQueryByClientId(item.ClientId) : FindQueryById(item.Id);
        }

        protected override Expression<Func<Document, bool>> FindQueryById(long id)
        {
            return d => d.Id.Equals(id);
        }

        private Expression<Func<Document, bool>> FindQueryByClientId(Guid clientId)
        {
            return a => a.ClientId == clientId;
        }

        /// <summary>
        /// Inserts doc when no stored row has its ClientId. Otherwise it copies doc onto the stored
        /// row through Copy and updates that row, so the object written is the stored row and not
        /// doc. The lookup and the write share one transaction.
        /// </summary>
        public async Task UpsertByClientId(Document doc, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var result = trans.Find<Document>(record => record.ClientId.Equals(doc.ClientId));

                if (result == null)
                {
                    trans.Insert(doc);
                }
                else
                {
                    result.Copy(doc);
                    trans.Update(result);
                }
            }, token).ConfigureAwait(false);

        }

        /// <summary>
        /// Lists the documents whose ParentId is folderId, whose IsPendingSend is 1, and that are
        /// neither deleted nor pending deletion.
        /// </summary>
        public async Task<List<Document>> GetUnsentDocumentsByFolder(long folderId, CancellationToken token)
        {
            var SQL = @"SELECT *
                           FROM Document
                          WHERE ParentId == ?
                            AND IsPendingSend = 1 
                            AND IsDeleted == 0 
                            AND IsPendingDelete == 0";

            return await Query<Document>(SQL, token, folderId);
        }

        /// <summary>
        /// Cancellation is checked once, before the query runs. For any non-empty clientId, the
        /// method returns the children of that parent ClientId that are not deleted or pending
        /// deletion.
        /// </summary>
        public async Task<List<Document>> GetUnsentDocumentsByParentClientId(Guid clientId, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // This will happen when there's no parent for the document, because
            // the user is in the top level directory.
            if (clientId == Guid.Empty) return new List<Document>();

            var SQL = @"SELECT *
                            FROM Document
                            WHERE ParentClientId == ? 
                            AND IsDeleted == 0 
                            AND IsPendingDelete == 0";

            return await Query<Document>(SQL, token, clientId);
        }

        /// <summary>
        /// This query has no IsDeleted or IsPendingDelete filter, so flagged rows are included as
        /// long as IsPendingSend is 1.
        /// </summary>
        public async Task<List<Document>> GetAllUnsent(CancellationToken token)
        {
            var SQL = @"SELECT * FROM Document WHERE IsPendingSend == 1";

            return await Query<Document>(SQL, token);
        }

        /// <summary>
        /// SingleOrDefault returns null when no row matches, and it throws if more than one row
        /// shares the ClientId.
        /// </summary>
        public async Task<Document> GetDocumentByClientId(Guid clientId, CancellationToken token)
        {
            var SQL = @"SELECT * 
                      FROM Document 
                      WHERE ClientId == ?";

            var results = await Query<Document>(SQL, token, clientId);
            return results.SingleOrDefault();
        }

        /// <summary>
        /// The ?. guards against a null result from Query, and FirstOrDefault yields null when no
        /// row has this Id.
        /// </summary>
        public async Task<Document> GetDocumentById(long id, CancellationToken token)
        {
            var SQL = @"SELECT * 
                      FROM Document 
                      WHERE Id == ?";

            var results = await Query<Document>(SQL, token, id);
            return results?.FirstOrDefault();
        }

        /// <summary>
        /// Keeps only the children that are not deleted and not pending deletion.
        /// </summary>
        public async Task<List<Document>> GetDocumentsByParentId(long parentId, CancellationToken token)
        {
            var SQL = @"SELECT * 
                      FROM Document 
                      WHERE ParentId == ? 
                      AND IsDeleted == 0 
                      AND IsPendingDelete == 0";

            return await Query<Document>(SQL, token, parentId);
        }

        public async Task<List<Document>> GetDocumentsByParentClientId(Guid parentClientId, CancellationToken token)
        {
            var SQL = @"SELECT * 
                      FROM Document 
                      WHERE ParentClientId == ? 
                      AND IsDeleted == 0 
                      AND IsPendingDelete == 0";

            return await Query<Document>(SQL, token, parentClientId);
        }

        /// <summary>
        /// Passes the table name "Document" to the shared base helper that reads rows marked with a
        /// send error.
        /// </summary>
        public async Task<List<Document>> GetAllFailedToSend(CancellationToken token)
        {
            var documents = await ReadAllRecordsWithSendError<Document>("Document", token).ConfigureAwait(false);
            return documents;
        }

        /// <summary>
        /// Acts only when a row with the same ClientId is already stored; if none is found, nothing
        /// is written. A stored row flagged IsPendingDelete is removed. Otherwise the incoming
        /// document, not the stored row, is marked as sent and written.
        /// </summary>
        public async Task UpdateFromServer(Document document, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var result = trans.Find<Document>(record => record.ClientId.Equals(document.ClientId));

                //we only update records that have been sent previously
                if (result == null) return;

                //if this record is pending delete, we actually delete it from database.
                if (result.IsPendingDelete)
                {
                    trans.Delete(result);
                }
                else
                {
                    document.MarkAsSent();
                    trans.Update(document);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Marks the stored row with this ClientId as failed to send. An unknown ClientId leaves
        /// the table unchanged.
        /// </summary>
        public async Task UpdateFailedToSend(Guid documentClientId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var result = trans.Find<Document>(record => record.ClientId.Equals(documentClientId));

                if (result != null)
                {
                    result.MarkAsFailedSend();
                    trans.Update(result);
                }
            }, token).ConfigureAwait(false);
        }

    }
}
