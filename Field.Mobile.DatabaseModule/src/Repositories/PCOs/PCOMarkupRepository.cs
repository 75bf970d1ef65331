/*
 * Reads and deletes PCOMarkup rows in local SQLite: by parent PCO, by PCO item, and by send flags.
 * Each list query returns an empty list instead of null. Deleting by PCO can run on a caller's
 * connection to join that caller's transaction, and key lookups match on ClientId.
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
    public class PCOMarkupRepository : BaseRepository<PCOMarkup, Guid>, IPCOMarkupRepository
    {
        /// <summary>
        /// When a transaction connection is passed, the delete runs synchronously on it and the
        /// token is unused. Otherwise the base Execute runs it asynchronously.
        /// </summary>
        public async Task<int> DeletePCOMarkupByPCOId(Guid PCOId, CancellationToken token, SQLiteConnection transaction = null)
        {
            var sql = @"DELETE
                         FROM PCOMarkup
                         WHERE PCOId = ?";

            return transaction == null 
                ? await Execute(sql, token, PCOId).ConfigureAwait(false)
                : transaction.Execute(sql, PCOId);
        }

        public async Task<List<PCOMarkup>> ReadPCOMarkupsByPCOId(Guid PCOId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOMarkup
                         WHERE PCOId = ?";

            var results = await Query<PCOMarkup>(sql, token, PCOId).ConfigureAwait(false);

            return results ?? new List<PCOMarkup>();
        }

        public async Task<List<PCOMarkup>> ReadPCOMarkupsByPCOItemId(Guid pcoItemId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOMarkup
                         WHERE PCOItemId = ?";

            var results = await Query<PCOMarkup>(sql, token, pcoItemId).ConfigureAwait(false);

            return results ?? new List<PCOMarkup>();
        }

        /// <summary>
        /// Selects only rows with IsPendingSend = 1. There is no option to add pending deletes, so
        /// a markup flagged only IsPendingDelete is not returned.
        /// </summary>
        public async Task<List<PCOMarkup>> GetAllRecordsPendingSend(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOMarkup
                         WHERE IsPendingSend == 1";

            var results = await Query<PCOMarkup>(sql, token).ConfigureAwait(false);

            return results ?? new List<PCOMarkup>();
        }

        /// <summary>
        /// Returns markups flagged HasSendError = 1, which is a separate set from the pending send
        /// rows. A row flagged with both appears in both queries.
        /// </summary>
        public async Task<List<PCOMarkup>> GetAllRecordsWithSendError(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOMarkup
                         WHERE HasSendError == 1";

            var results = await Query<PCOMarkup>(sql, token).ConfigureAwait(false);

            return results ?? new List<PCOMarkup>();
        }

        /// <summary>
        /// Matches on ClientId, the same column FindQueryById uses, so lookups by item and by key
        /// agree.
        /// </summary>
        protected override Expression<Func<PCOMarkup, bool>> FindQuery(PCOMarkup item)
        {
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<PCOMarkup, bool>> FindQueryById(Guid id)
        {
            return x => x.ClientId == id;
        }
    }
}
