/*
 * Declares the async daily log store for a project. Reads cover a project's logs, those with child
 * errors, one by id or client Guid, and the previous log in a series; other calls list records
 * pending send or in error, mark failures, apply server updates and merge a remote list with a
 * maximum age in days. Further reads give an action authorization int and open logs relative to
 * the work item table.
 */
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IDailyLogRepository : IRepository<DailyLog>
    {
        Task<List<DailyLog>> ReadAllDailyLogsForProject(int projectId, CancellationToken token);

        Task<List<DailyLog>> ReadAllDailyLogsWithChildError(int projectId, CancellationToken token);

        /// <summary>
        /// The token defaults here and in the client Guid read, so callers may omit it.
        /// </summary>
        Task<DailyLog> ReadDailyLogById(long dailyLogId, CancellationToken token = default);

        Task<DailyLog> ReadDailyLogByClientId(Guid dailyLogClientId, CancellationToken token = default);

        Task<DailyLog> ReadPreviousDailyLogFromSeries(DailyLog currentDailyLog, CancellationToken token);

        Task<List<DailyLog>> GetAllRecordsPendingSend(CancellationToken token);

        Task<List<DailyLog>> GetAllRecordsWithSendError(CancellationToken token);

        Task UpdateFailedToSend(Guid dailyLogClientId, CancellationToken token);

        Task UpdateFromServer(DailyLog dailyLog, CancellationToken token);

        Task<MergeResult<DailyLog>> MergeDailyLogsForProject(int projectId, List<DailyLog> remoteList, int maxAgeInDays, CancellationToken token);

        Task<int> ReadActionAuthorizationForDailyLog(long dailyLogId, CancellationToken token);

        Task<List<DailyLog>> ReadOpenDailyLogsNotInWorkItemTable(CancellationToken token);

        Task<List<WorkItem>> ReadOpenDailyLogWorkItemsIfLatest(CancellationToken token);
    }
}
