/*
 * Adds to the generic and daily log child repositories call log reads for a daily log, a delete by
 * daily log id, and a merge of a remote list that yields a MergeResult.
 */
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using SQLite;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IDailyLogCallsRepository : IRepository<DailyLogCallLog>, IDailyLogChildRepository<DailyLogCallLog>
    {
        /// <summary>
        /// includePendingDelete is optional and false by default.
        /// </summary>
        Task<List<DailyLogCallLog>> ReadCallsForDailyLogWithUpdateInfo(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false);

        Task<int> DeleteCallByDailyLogId(long dailyLogId, CancellationToken token, SQLiteConnection transaction = null);

        Task<MergeResult<DailyLogCallLog>> MergeCallLogsForDailyLog(ProjectItemIdentifier projectItemIdentifier, List<DailyLogCallLog> remoteList, CancellationToken token);
    }
}
