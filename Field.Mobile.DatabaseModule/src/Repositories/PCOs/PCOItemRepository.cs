/*
 * Queries PCOItem rows in local SQLite with raw SQL: by parent PCO, by Id, by SignalRMessageId, by
 * pending reorder flags and by send status. List methods replace a null result with an empty list,
 * while single-item methods return null when no row matches. Deleting by PCO can use a caller's
 * connection so it shares that caller's transaction. FindQuery and FindQueryById match on
 * ClientId, which is a different column from the Id that ReadPCOItemByItemId filters on.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories.PCOs
{
    public class PCOItemRepository : BaseRepository<PCOItem, Guid>, IPCOItemRepository
    {
        /// <summary>
        /// When a transaction connection is passed, the delete runs synchronously on it and the
        /// token is ignored. Without one, the base Execute runs it. The method returns the int from
        /// whichever Execute ran.
        /// </summary>
        public async Task<int> DeletePCOItemsByPCOId(Guid PCOId, CancellationToken token, SQLiteConnection transaction = null)
        {
            var sql = @"DELETE
                         FROM PCOItem
                         WHERE PCOId = ?";

            return transaction == null
                ? await Execute(sql, token, PCOId)
                : transaction.Execute(sql, PCOId);
        }

        public async Task<List<PCOItem>> ReadPCOItemsByPCOId(Guid PCOId, CancellationToken token, bool includePendingDelete = true)
        {
            var querySql = @"SELECT *
                              FROM PCOItem
                              WHERE PCOId = ?";

            // Passing false keeps only rows with IsPendingDelete = 0. The default of true returns
            // all items of the PCO.
            if (!includePendingDelete)
            {
                querySql += " AND IsPendingDelete = 0";
            }

            var results = await Query<PCOItem>(querySql, token, PCOId).ConfigureAwait(false);

            return results ?? new List<PCOItem>();
        }

        /// <summary>
        /// Filters on the Id column, not ClientId. If several rows share the Id, only the first one
        /// returned is used. Null comes back when no row matches or the query yields null.
        /// </summary>
        public async Task<PCOItem> ReadPCOItemByItemId(Guid PCOItemId, CancellationToken token)
        {
            var querySql = @"SELECT *
                              FROM PCOItem
                              WHERE Id = ?";

            var results = await Query<PCOItem>(querySql, token, PCOItemId).ConfigureAwait(false);

            return results?.FirstOrDefault();
        }

        /// <summary>
        /// Finds the item tied to a SignalR message id, with the same first-or-null rule as
        /// ReadPCOItemByItemId.
        /// </summary>
        public async Task<PCOItem> GetPCOItemBySignalRId(Guid signalRId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOItem
                         WHERE SignalRMessageId = ?";

            var results = await Query<PCOItem>(sql, token, signalRId).ConfigureAwait(false);

            return results?.FirstOrDefault();
        }

        /// <summary>
        /// Each of the three reorder queries selects the items whose matching pending reorder flag
        /// is 1. Each returns an empty list when no items are flagged.
        /// </summary>
        public async Task<List<PCOItem>> GetAllPendingCostReorder(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOItem
                         WHERE PendingCostReorderSync = 1";

            var results = await Query<PCOItem>(sql, token).ConfigureAwait(false);

            return results != null ? results : new List<PCOItem>();
        }

        public async Task<List<PCOItem>> GetAllPendingMarkupReorder(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOItem
                         WHERE PendingMarkupReorderSync = 1";

            var results = await Query<PCOItem>(sql, token).ConfigureAwait(false);

            return results != null ? results : new List<PCOItem>();
        }

        public async Task<List<PCOItem>> GetAllPendingAddOnReorder(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOItem
                         WHERE PendingAddOnReorderSync = 1";

            var results = await Query<PCOItem>(sql, token).ConfigureAwait(false);

            return results != null ? results : new List<PCOItem>();
        }

        public async Task<List<PCOItem>> GetAllRecordsPendingSend(CancellationToken token, bool includePendingDelete = false)
        {
            var sql = @"SELECT *
                         FROM PCOItem
                         WHERE IsPendingSend == 1";

            // The OR widens the result to items flagged IsPendingDelete, even when their
            // IsPendingSend is 0.
            if (includePendingDelete)
            {
                sql += " OR IsPendingDelete = 1";
            }

            var results = await Query<PCOItem>(sql, token).ConfigureAwait(false);

            return results ?? new List<PCOItem>();
        }

        public async Task<List<PCOItem>> GetAllRecordsWithSendError(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOItem
                         WHERE HasSendError == 1";

            var results = await Query<PCOItem>(sql, token).ConfigureAwait(false);

            return results ?? new List<PCOItem>();
        }

        protected override Expression<Func<PCOItem, bool>> FindQuery(PCOItem item)
        {
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<PCOItem, bool>> FindQueryById(Guid id)
        {
            return x => x.ClientId == id;
        }
    }
}
