/*
 * Keeps the local RecentRecord table, whose rows are read by the item's Guid or by project and
 * removed by item Guid. Lookups and deletes use parameterized SQL through the base Query and
 * Execute helpers. The Id-based expressions serve the base repository's find operations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <inheritdoc />
    public class RecentRecordsRepository : BaseRepository<RecentRecord, long>, IRecentRecordRepository
    {
        #region Overrides of RecentRecordsRepository
        /// <inheritdoc />
        public async Task<RecentRecord> GetRecentRecord(Guid itemGuid, CancellationToken token)
        {
            var sql = @"SELECT * 
                        FROM RecentRecord 
                        WHERE ItemGuid == ?";

            var record = await Query<RecentRecord>(sql, token, itemGuid)
                .ConfigureAwait(false);

            // Returns the first row for the Guid, or null when no row matches.
            return record.FirstOrDefault();
        }

        ///<inheritdoc />
        public async Task<List<RecentRecord>> GetRecentRecordsByProjectId(long projectId, CancellationToken token)
        {
            var sql = @"SELECT * 
                FROM RecentRecord
                WHERE ProjectId == ?";

            var records = await Query<RecentRecord>(sql, token, projectId)
                .ConfigureAwait(false);

            // A null query result becomes an empty list.
            return records ?? new List<RecentRecord>();
        }
        
        /// <inheritdoc />
        public async Task DeleteRecentRecords(List<Guid> clientIds, CancellationToken token)
        {
            // A null or empty list returns without touching the database.
            if (clientIds == null || !clientIds.Any())
            {
                return;
            }

            // Each Guid is deleted with its own statement, which removes every row with that
            // ItemGuid. A failure is logged and the loop moves on, so deletions already done stay
            // and later Guids are still tried.
            foreach (var clientId in clientIds)
            {
                try
                {
                    var sql = @"DELETE 
                        FROM RecentRecord 
                        WHERE ItemGuid == ?";

                    await Execute(sql, token, clientId).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Logger.Log($"Exception deleting Recent Record {clientId}: {ex.InnerException}");
                }
            }
        }

        #endregion

        #region Implementation of the Base Repository

        /// <inheritdoc />
        protected override Expression<Func<RecentRecord, bool>> FindQuery(RecentRecord item)
        {
            return FindQueryById(item.Id);
        }

        /// <inheritdoc />
        protected override Expression<Func<RecentRecord, bool>> FindQueryById(long item)
        {
            return p => p.Id == item;
        }
        #endregion
    }
}
