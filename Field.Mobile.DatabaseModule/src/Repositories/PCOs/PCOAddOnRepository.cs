/*
 * Reads and deletes PCOAddOn rows in the local SQLite store by PCO id, PCO item id, or the
 * pending-send, pending-delete and send-error flags. Each method runs raw SQL through the base
 * repository's Query and Execute helpers. Each read method turns a null query result into an empty
 * list, so callers can iterate without a null check. Single-record lookups from the base class use
 * the ClientId Guid as the identity.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models;
using SQLite;

namespace Field.Mobile.DatabaseModule.Repositories.PCOs
{
    public class PCOAddOnRepository : BaseRepository<PCOAddOn, Guid>, IPCOAddOnRepository
    {
        public async Task<int> DeletePCOAddOnByPCOId(Guid PCOId, CancellationToken token, SQLiteConnection transaction = null)
        {
            var sql = @"DELETE
                         FROM PCOAddOn
                         WHERE PCOId = ?";

            // When the caller passes an open connection, the delete runs synchronously on it and
            // so takes part in any transaction the caller holds there, and the token is not
            // consulted. Otherwise it goes through the base Execute, which takes the token. Either
            // branch returns Execute's integer result.
            return transaction != null ?
                transaction.Execute(sql, PCOId) :
                await Execute(sql, token, PCOId)
                    .ConfigureAwait(false);
        }

        public async Task<List<PCOAddOn>> ReadPCOAddOnsByPCOId(Guid PCOId, CancellationToken token, bool includePendingDelete = true)
        {
            var sql = @"SELECT *
                         FROM PCOAddOn
                         WHERE PCOId = ?";

            // The default of true returns every row for the PCO. False appends a filter that
            // leaves out rows flagged for pending deletion.
            if (!includePendingDelete)
            {
                sql += " AND IsPendingDelete = 0";
            }

            var results = await Query<PCOAddOn>(sql, token, PCOId)
                .ConfigureAwait(false);

            return results ?? new List<PCOAddOn>();
        }

        public async Task<List<PCOAddOn>> ReadPCOAddOnsByPCOItemId(Guid pcoItemId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOAddOn
                         WHERE PCOItemId = ?";

            var results = await Query<PCOAddOn>(sql, token, pcoItemId)
                .ConfigureAwait(false);

            return results ?? new List<PCOAddOn>();
        }

        public async Task<List<PCOAddOn>> GetAllPendingRecords(CancellationToken token)
        {
            // A row matches when either flag is set, so a row that is both pending send and
            // pending delete comes back once.
            var sql = @"SELECT *
                         FROM PCOAddOn
                         WHERE IsPendingSend == 1 OR IsPendingDelete == 1";

            var results = await Query<PCOAddOn>(sql, token)
                .ConfigureAwait(false);

            return results ?? new List<PCOAddOn>();
        }

        public async Task<List<PCOAddOn>> GetAllRecordsPendingSend(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOAddOn
                         WHERE IsPendingSend == 1";

            var results = await Query<PCOAddOn>(sql, token)
                .ConfigureAwait(false);

            return results ?? new List<PCOAddOn>();
        }

        public async Task<List<PCOAddOn>> GetAllRecordsWithSendError(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOAddOn
                         WHERE HasSendError == 1";

            var results = await Query<PCOAddOn>(sql, token)
                .ConfigureAwait(false);

            return results ?? new List<PCOAddOn>();
        }

        /// <summary>
        /// Matches on ClientId, the same Guid key that FindQueryById uses.
        /// </summary>
        protected override Expression<Func<PCOAddOn, bool>> FindQuery(PCOAddOn item)
        {
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<PCOAddOn, bool>> FindQueryById(Guid id)
        {
            return (x => x.ClientId == id);
        }
    }
}
