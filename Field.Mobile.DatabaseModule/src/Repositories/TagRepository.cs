using Field.Mobile.Common.Repositories;
using Field.Models.TagManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// Tags take part in push sync through the pending send, pending delete and send error flags.
    /// </summary>
    public class TagRepository : BasePushableRepository<Tag, Guid>,ITagRepository
    {
        /// <summary>
        /// Gets the tags by project identifier.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<List<Tag>> GetTagsByProjectId(long projectId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM Tag
                      WHERE ProjectId == ?";
            // Unlike the other lookups, this passes on whatever Query returns, with no fallback to
            // an empty list.
            return await Query<Tag>(sql, token, new object[] { projectId }).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the tag by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<Tag> GetTagById(long id, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM Tag
                      WHERE Id == ?";
            return (await Query<Tag>(sql, token, new object[] { id }).ConfigureAwait(false)).FirstOrDefault();
        }
        /// <summary>
        /// Gets the tag by client Id.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<Tag> GetTagByClientId(Guid clientId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM Tag
                      WHERE ClientId == ?";
            return (await Query<Tag>(sql, token, new object[] { clientId }).ConfigureAwait(false)).FirstOrDefault();
        }

        /// <summary>
        /// Gets records that have a SendError value equal to true.
        /// </summary>
        /// <returns>A list of records that have a SendError value equal to true</returns>
        public async Task<List<Tag>> GetRecordsWithSendErrorAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var sql = @"SELECT * 
                         FROM Tag
                         WHERE HasSendError == 1";
            var results = await Query<Tag>(sql, token).ConfigureAwait(false);
            return results ?? new List<Tag>();
        }
		
		/// <summary>
        /// Check if record queue has pending record to push.
        /// </summary>
        /// <returns>true if queue has a pending send/delete change else returns false</returns>
        public async Task<bool> HasRecordsPendingPush(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // Any tag waiting to be sent or deleted counts, so a true result can come from
            // deletions alone.
            var sql = @"select count(Id)
                         from Tag
                         where IsPendingSend == 1 
                         or IsPendingDelete == 1";
            var result = await ExecuteScalarAsync(sql, token).ConfigureAwait(false);
            return result > 0;
        }


        /// <summary>
        /// Updates changes from response
        /// </summary>
        public async Task UpdateFromServer(Tag tag, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var record = trans.Find<Tag>(c => c.ClientId.Equals(tag.ClientId));
                if (record == null)
                    return;

                // A tag marked for delete while its push was in flight is removed as soon as the
                // server replies, instead of being marked as sent.
                if (record.IsPendingDelete)
                {
                    // item was marked before pending delete but was never sent in the last delete push request.
                    // we can safely delete the item now since the last delete push request was successfull
                    trans.Delete(record);
                }
                else 
                {
                    // The incoming tag from the server, not the stored record, is marked as sent
                    // and written, so the server's values replace the local row.
                    tag.MarkAsSent();
                    trans.Update(tag);
                }
            }, token).ConfigureAwait(false);
        }

        public async Task UpsertByClientId(Tag tag, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var record = trans.Find<Tag>(c => c.ClientId.Equals(tag.ClientId));

                if (record == null)
                    trans.Insert(tag);
                else
                {
                    // The whole incoming tag replaces the stored row; no field of the stored
                    // record is merged in, and the null check after this assignment only looks at
                    // the tag that was passed in.
                    record = tag;
                    if (record != null)
                    {
                        trans.Update(record);
                    }
                }
                    
            }, token).ConfigureAwait(false);
        }

        public async Task<int> DeleteByProjectId(long projectId, CancellationToken token = default)
        {
            token.ThrowIfCancellationRequested();

            // A project id of 0 is refused before the DELETE runs; the check returns 0, meaning no
            // rows removed, and writes a log entry.
            if (projectId == 0)
            {
                Logger?.Log($"[ERROR] - [{nameof(Tag)}.{nameof(DeleteByProjectId)}] - Invalid project id : {projectId}");
                return 0;
            }

            var sql = @"DELETE
                         FROM Tag
                         WHERE ProjectId == ?";

            // sqlite.net uses 0 for 'NULL' which means deletes with ProjectId == 0 
            // would erroneously delete all records in the Tag table
            var result = await Execute(sql, token, projectId).ConfigureAwait(false);
            return result;
        }

        protected override Expression<Func<Tag, bool>> FindQuery(Tag item)
        {
            return FindQueryById(item.ClientId);
        }
        protected override Expression<Func<Tag, bool>> FindQueryById(Guid id)
        {
            return r => r.ClientId == id;
        }
    }
}
