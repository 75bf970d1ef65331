using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// Recently opened items, per project, keyed by the item's guid.
    /// </summary>
    public interface IRecentRecordRepository : IRepository<RecentRecord>
    {
        Task<List<RecentRecord>> GetRecentRecordsByProjectId(long projectId, CancellationToken token);

        /// <summary>
        /// One recent record for an item, found by the item's guid.
        /// </summary>
        Task<RecentRecord> GetRecentRecord(Guid itemGuid, CancellationToken token);

        /// <summary>
        /// Remove a recent records for a list of client ids.
        /// </summary>
        /// <param name="clientIds">a list of client ids of the items whose recent records should be deleted</param>
        /// <param name="token">The cancellation token.</param>
        Task DeleteRecentRecords(List<Guid> clientIds, CancellationToken token);
    }
}
