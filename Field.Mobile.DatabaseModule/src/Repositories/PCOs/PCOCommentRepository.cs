/*
 * Reads and stores change-order comments in SQLite through the base repository, matching rows by
 * their Guid ClientId. One read selects a change order's comments, and the other two select
 * comments by sync flags: pending send, optionally pending delete, or with a send error. Each read
 * returns an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories.PCOs
{
    /// <summary>
    /// Repository for change-order comments, which carry the same sync flags as add-ons.
    /// </summary>
    public class PCOCommentRepository : BaseRepository<PCOComment, Guid>, IPCOCommentRepository
    {
        public async Task<List<PCOComment>> ReadPCOCommentsByPCOId(Guid PCOId, CancellationToken token)
        {
            // Comments are returned newest first.
            var sql = @"SELECT *
                         FROM PCOComment
                         WHERE PCOId = ?
                         ORDER BY Timestamp DESC";

            var results = await Query<PCOComment>(sql, token, PCOId)
                .ConfigureAwait(false);

            return results ?? new List<PCOComment>();
        }

        /// <summary>
        /// By default only rows pending send are returned; passing true also returns rows pending
        /// delete, so a row with IsPendingSend 0 and IsPendingDelete 1 comes back only then.
        /// </summary>
        public async Task<List<PCOComment>> GetAllRecordsPendingSend(CancellationToken token, bool includePendingDelete = false)
        {
            var sql = @"SELECT *
                         FROM PCOComment
                         WHERE IsPendingSend == 1";

            if (includePendingDelete)
            {
                // The OR is appended without parentheses. This is correct only while the WHERE
                // clause has this single condition.
                sql += " OR IsPendingDelete == 1";
            }

            var results = await Query<PCOComment>(sql, token)
                .ConfigureAwait(false);

            return results ?? new List<PCOComment>();
        }

        public async Task<List<PCOComment>> GetAllRecordsWithSendError(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOComment
                         WHERE HasSendError == 1";

            var results = await Query<PCOComment>(sql, token)
                .ConfigureAwait(false);

            return results ?? new List<PCOComment>();
        }

        protected override Expression<Func<PCOComment, bool>> FindQuery(PCOComment item)
        {
            // Matching uses only the ClientId, so two comments with the same ClientId count as the
            // same row.
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<PCOComment, bool>> FindQueryById(Guid id)
        {
            return (x => x.ClientId == id);
        }
    }
}
