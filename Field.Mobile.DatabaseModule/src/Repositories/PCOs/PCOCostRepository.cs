/*
 * Reads and deletes PCOCost rows in the local SQLite database with raw SQL, using BaseRepository's
 * Query and Execute helpers. Queries select costs by parent PCO, by PCO item, or by sync flags,
 * and each returns an empty list instead of null when no rows come back. Deleting can run on a
 * caller's open connection so it joins that caller's transaction. The base class identifies a row
 * by its ClientId.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories.PCOs
{
    public class PCOCostRepository : BaseRepository<PCOCost, Guid>, IPCOCostRepository
    {
        /// <summary>
        /// The "?" placeholder is bound to PCOId. When a transaction connection is passed, the
        /// delete runs synchronously on it and the token is not used. Otherwise the awaited base
        /// Execute runs it.
        /// </summary>
        public async Task<int> DeletePCOCostByPCOId(Guid PCOId, CancellationToken token, SQLiteConnection transaction = null)
        {
            var sql = @"DELETE
                         FROM PCOCost
                         WHERE PCOId = ?";

            return transaction == null
                ? await Execute(sql, token, PCOId).ConfigureAwait(false)
                : transaction.Execute(sql, PCOId);
        }

        public async Task<List<PCOCost>> GetAllRecordsPendingSend(CancellationToken token, bool includePendingDelete = false)
        {
            var sql = @"SELECT *
                         FROM PCOCost
                         WHERE IsPendingSend == 1";

            // This clause is joined with OR, so a row flagged pending delete but not pending send
            // is also returned.
            if (includePendingDelete)
            {
                sql += @" OR IsPendingDelete == 1";
            }
            
            var results = await Query<PCOCost>(sql, token).ConfigureAwait(false);

            return results ?? new List<PCOCost>();
        }

        public async Task<List<PCOCost>> GetAllRecordsWithSendError(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOCost
                         WHERE HasSendError == 1";

            var results = await Query<PCOCost>(sql, token).ConfigureAwait(false);

            return results ?? new List<PCOCost>();
        }

        public async Task<List<PCOCost>> ReadPCOCostsByPCOId(Guid PCOId, CancellationToken token, bool includePendingDelete = true)
        {
            var sql = @"SELECT *
                         FROM PCOCost
                         WHERE PCOId = ?";

            // The default of true returns every cost of the PCO. Passing false adds a filter that
            // drops rows flagged IsPendingDelete.
            if (!includePendingDelete)
            {
                sql += " AND IsPendingDelete == 0";
            }

            var results = await Query<PCOCost>(sql, token, PCOId).ConfigureAwait(false);

            return results ?? new List<PCOCost>();
        }

        public async Task<List<PCOCost>> ReadPCOCostsByPCOItemId(Guid pcoItemId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOCost
                         WHERE PCOItemId = ?";

            var results = await Query<PCOCost>(sql, token, pcoItemId).ConfigureAwait(false);

            return results ?? new List<PCOCost>();
        }

        /// <summary>
        /// Matches on ClientId, the same column FindQueryById uses, so lookups by item and by key
        /// agree.
        /// </summary>
        protected override Expression<Func<PCOCost, bool>> FindQuery(PCOCost item)
        {
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<PCOCost, bool>> FindQueryById(Guid id)
        {
            return x => x.ClientId == id;
        }
    }
}
