/*
 * Reads PCOHistory rows for one PCO, newest first, and identifies a row by its Time value. Because
 * the key is a DateTime, FindQueryById matches every row whose Time equals the given instant,
 * whatever its PCOId.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories.PCOs
{
    public class PCOHistoryRepository : BaseRepository<PCOHistory, DateTime>, IPCOHistoryRepository
    {
        /// <summary>
        /// ORDER BY Time DESC puts the latest entry at index 0. An empty list comes back when
        /// nothing matches.
        /// </summary>
        public async Task<List<PCOHistory>> ReadPCOHistoryByPCOId(Guid PCOId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOHistory
                         WHERE PCOId = ?
                         ORDER BY Time DESC";

            var results = await Query<PCOHistory>(sql, token, PCOId).ConfigureAwait(false);

            return results ?? new List<PCOHistory>();
        }

        protected override Expression<Func<PCOHistory, bool>> FindQuery(PCOHistory item)
        {
            return FindQueryById(item.Time);
        }

        protected override Expression<Func<PCOHistory, bool>> FindQueryById(DateTime id)
        {
            return x => x.Time == id;
        }
    }
}
