/*
 * Stores daily logs in the local SQLite database and keeps them in step with the server. Server
 * lists are merged per project through the base class Merge, and logs older than a day limit are
 * then removed locally. Server replies are written back by matching ClientId first and server Id
 * second. Raw SQL reads pick out logs pending send, logs or their child records with send errors,
 * open logs lacking a work item, and the previous log in a titled series. Deleting a log runs in
 * one transaction that first removes its work, activity and equipment child rows through the
 * injected repositories.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class DailyLogRepository : BaseRepository<DailyLog, long>, IDailyLogRepository
    {
        public DailyLogRepository()
            : base()
        {
        }
        /// <summary>
        /// Unity injects these three after construction; Delete calls them to remove child rows, so
        /// they must be set before any delete runs.
        /// </summary>
        [Dependency] public IDailyLogWorkRepository WorkLogRepository { get; set; }
        [Dependency] public IDailyLogActivityRepository ActivityLogRepository { get; set; }
        [Dependency] public IDailyLogEquipmentRepository EquipmentLogRepository { get; set; }

        /// <summary>
        /// Row shape for the send-error read: it carries the extra SendError column, which is moved
        /// into SendErrorText before the row is converted to a plain DailyLog.
        /// </summary>
        internal class JoinedDailyLog : DailyLog
        {
            public string SendError { get; set; }
        }

        protected override Expression<Func<DailyLog, bool>> FindQuery(DailyLog item)
        {
            // An Id of 0 never matches by Id, so a record without a server Id is found by ClientId
            // alone.
            return d => (d.Id != 0 && d.Id == item.Id) || d.ClientId == item.ClientId;
        }

        protected override Expression<Func<DailyLog, bool>> FindQueryById(long id)
        {
            return d => d.Id == id;
        }

        public async Task<MergeResult<DailyLog>> MergeDailyLogsForProject(int projectId, List<DailyLog> remoteList, int maxAgeInDays, CancellationToken token)
        {
            var localNow = DateTime.Now;
            var startOfToday = new DateTime(localNow.Year, localNow.Month, localNow.Day);
            // Age is measured from local midnight, not the current time: with maxAgeInDays 7, a
            // log assigned eight days ago at 00:00 gives 8 and is dropped, while one assigned
            // seven days ago gives 7 and is kept.
            var filteredRemoteList = remoteList.Where(x => (startOfToday - x.AssignedDate).TotalDays <= maxAgeInDays).ToList();

            var localProjectDLs = await ReadAllDailyLogsForProject(projectId, token).ConfigureAwait(false);
            // Local rows with Id 0 are left out of the merge, so logs created here but not yet
            // given a server Id are never touched by it or by the age cleanup below.
            localProjectDLs = localProjectDLs.Where(x => x.Id != 0).ToList();

            var mergeResult = await this.Merge(localProjectDLs, filteredRemoteList, token).ConfigureAwait(false);
            // Local logs past the age limit that the merge did not already delete go through the
            // overridden Delete, so their child rows are removed too, and each is added to
            // DeletedItems so callers see it as deleted.
            foreach (var oldDailyLog in localProjectDLs.Where(x => (startOfToday - x.AssignedDate).TotalDays > maxAgeInDays && !mergeResult.DeletedItems.Contains(x)))
            {
                await this.Delete(oldDailyLog, token).ConfigureAwait(false);
                mergeResult.DeletedItems.Add(oldDailyLog);
            }

            return mergeResult;
        }
        public async Task<List<DailyLog>> ReadOpenDailyLogsNotInWorkItemTable(CancellationToken token)
        {
            // Anti-join: the LEFT JOIN plus IS NULL keeps only Opened or Created logs that have no
            // WorkItem row of the DailyLog entity type pointing at them.
            var sql = $@"SELECT dl.* 
                      FROM {nameof(DailyLog)} dl
                      LEFT JOIN {nameof(WorkItem)} wi ON dl.Id = wi.EntityId AND wi.EntityTypeId = {(int)WorkItemEntityType.DailyLog}
                      WHERE wi.EntityId IS NULL
                      AND (dl.State = {(int)DailyLogState.Opened} OR dl.State = {(int)DailyLogState.Created})";

            var results = await this.Query<DailyLog>(sql, token).ConfigureAwait(false);
            return results ?? new List<DailyLog>();
        }
        public async Task<List<WorkItem>> ReadOpenDailyLogWorkItemsIfLatest(CancellationToken token)
        {
            // Keeps DailyLog work items whose log is missing locally, is still Opened or Created,
            // or has an UpdatedDate older than the work item's.
            var sql = $@"SELECT wi.*
                      FROM {nameof(WorkItem)} wi
                      LEFT JOIN {nameof(DailyLog)} dl ON wi.EntityId = dl.Id
                      WHERE wi.EntityTypeId = {(int)WorkItemEntityType.DailyLog}
                      AND (dl.Id IS NULL 
                      OR (dl.State = {(int)DailyLogState.Opened} OR dl.State = {(int)DailyLogState.Created} OR wi.UpdatedDate > dl.UpdatedDate))";

            var results = await this.Query<WorkItem>(sql, token).ConfigureAwait(false);
            return results ?? new List<WorkItem>();
        }
        public async Task<List<DailyLog>> ReadAllDailyLogsForProject(int projectId, CancellationToken token)
        {
            var sql = $@"SELECT d.* 
                FROM {nameof(DailyLog)} d 
                WHERE d.ProjectId == ?";

            var results = await this.Query<DailyLog>(sql, token, projectId).ConfigureAwait(false);
            return results ?? new List<DailyLog>();
        }
        public async Task<List<DailyLog>> ReadAllDailyLogsWithChildError(int projectId, CancellationToken token)
        {
            // UNION removes duplicate rows, so a log with errors in several child tables, or in
            // itself as well, is returned once.
            const string sql = @"SELECT d.*
                         FROM DailyLog d INNER JOIN DailyLogWork c ON d.Id = c.DailyLogId AND c.HasSendError
                         WHERE ProjectId == ?
                         UNION
                         SELECT d.*
                         FROM DailyLog d INNER JOIN DailyLogWeather c ON d.Id = c.DailyLogId AND c.HasSendError
                         WHERE ProjectId == ?
                         UNION
                         SELECT d.*
                         FROM DailyLog d INNER JOIN DailyLogActivity c ON d.Id = c.DailyLogId AND c.HasSendError
                         WHERE ProjectId == ?
                         UNION
                         SELECT d.*
                         FROM DailyLog d INNER JOIN DailyLogEquipment c ON d.Id = c.DailyLogId AND c.HasSendError
                         WHERE ProjectId == ?
                         UNION
                         SELECT d.*
                         FROM DailyLog d INNER JOIN DailyLogNote c ON d.Id = c.DailyLogId AND c.HasSendError
                         WHERE ProjectId == ?
                         UNION
                         SELECT d.*
                         FROM DailyLog d INNER JOIN DailyLogCallLog c ON d.Id = c.DailyLogId AND c.HasSendError
                         WHERE ProjectId == ?
                         UNION
                         SELECT d.*
                         FROM DailyLog d
                         WHERE d.HasSendError = 1 AND ProjectId == ?";

            // Each of the seven placeholders needs its own projectId, so the argument count must
            // stay equal to the number of ? marks.
            var results = await this.Query<DailyLog>(sql, token, projectId, projectId, projectId, projectId, projectId, projectId, projectId).ConfigureAwait(false);
            return results ?? new List<DailyLog>();
        }
        public async Task<DailyLog> ReadDailyLogById(long dailyLogId, CancellationToken token)
        {
            var sql = $@"SELECT d.*
                FROM DailyLog d
                WHERE d.Id == ?";

            var results = await this.Query<DailyLog>(sql, token, dailyLogId).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }
        public async Task<DailyLog> ReadDailyLogByClientId(Guid dailyLogClientId, CancellationToken token)
        {
            var sql = $@"SELECT d.*
                FROM DailyLog d
                WHERE d.ClientId == ?";
            var results = await this.Query<DailyLog>(sql, token, dailyLogClientId).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }
        public async Task<DailyLog> ReadPreviousDailyLogFromSeries(DailyLog currentDailyLog, CancellationToken token)
        {
            const string sql = @"SELECT *
                         FROM DailyLog
                         WHERE ProjectId == ? AND Title == ? AND AssignedDate < ?
                         ORDER BY AssignedDate DESC
                         LIMIT 1";

            // The cutoff is midnight of the current log's AssignedDate as ticks, so only logs of
            // the same project and title dated before that day qualify, newest first. LIMIT 1
            // means SingleOrDefault sees at most one row.
            var results = await Query<DailyLog>(sql, token, currentDailyLog.ProjectId, currentDailyLog.Title, currentDailyLog.AssignedDate.Date.Ticks).ConfigureAwait(false);
            return results?.SingleOrDefault();
        }

        public async Task<List<DailyLog>> GetAllRecordsPendingSend(CancellationToken token)
        {
            const string sql = @"SELECT * 
                      FROM DailyLog 
                      WHERE IsPendingSend == 1";

            var results = await this.Query<DailyLog>(sql, token).ConfigureAwait(false);
            return results ?? new List<DailyLog>();
        }

        public async Task<List<DailyLog>> GetAllRecordsWithSendError(CancellationToken token)
        {
            var results = await this.ReadAllRecordsWithSendError<JoinedDailyLog>(nameof(DailyLogActivity), token).ConfigureAwait(false);
            var dailyLogs = new List<DailyLog>();
            if (results == null || !results.Any())
                return dailyLogs;

            // Each joined row has its SendError copied into SendErrorText, and DailyLog.Copy then
            // produces the plain DailyLog that callers receive.
            foreach (var joinedDailyLog in results)
            {
                joinedDailyLog.SendErrorText = joinedDailyLog.SendError;
                dailyLogs.Add(ForceConversionToDailyLog(joinedDailyLog));
            }

            return dailyLogs;
        }

        public async Task UpdateFromServer(DailyLog dailyLog, CancellationToken token)
        {
            await this.RunInTransaction(trans =>
            {
                // The lookup tries ClientId first; the server Id is tried only when nothing
                // matched and the incoming Id is nonzero.
                var localRecord = trans.Find<DailyLog>(record => record.ClientId.Equals(dailyLog.ClientId));
                if (localRecord == null && dailyLog.Id != 0)
                {
                    localRecord = trans.Find<DailyLog>(record => record.Id.Equals(dailyLog.Id));
                }

                // When there is no local match, the server data is dropped and nothing is
                // inserted.
                if (localRecord != null)
                {
                    // The incoming log takes the local ClientId before Overwrite, so whatever
                    // Overwrite copies carries the local ClientId rather than the server's.
                    dailyLog.ClientId = localRecord.ClientId;
                    localRecord.Overwrite(dailyLog);
                    localRecord.MarkAsSent();
                    trans.Update(localRecord);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Flags the log with this ClientId as failed to send; an unknown ClientId changes nothing.
        /// </summary>
        public async Task UpdateFailedToSend(Guid relatedDailyLogId, CancellationToken token)
        {
            await this.RunInTransaction(trans =>
            {
                var localRecord = trans.Find<DailyLog>(record => record.ClientId.Equals(relatedDailyLogId));
                if (localRecord != null)
                {
                    localRecord.MarkAsFailedSend();
                    trans.Update(localRecord);
                }
            }, token).ConfigureAwait(false);
        }

        public override async Task<int> Delete(DailyLog dailyLog, CancellationToken token)
        {
            var deleteCount = 0;
            // The three child deletes and the log delete share one transaction, and the returned
            // count adds up the rows removed by each.
            await RunInTransaction(async trans =>
            {
                deleteCount += await WorkLogRepository.DeleteWorkLogsByDailyLogId(dailyLog.Id, token, trans).ConfigureAwait(false);
                deleteCount += await ActivityLogRepository.DeleteActivityLogsByDailyLogId(dailyLog.Id, token, trans).ConfigureAwait(false);
                deleteCount += await EquipmentLogRepository.DeleteEquipmentLogsByDailyLogId(dailyLog.Id, token, trans).ConfigureAwait(false);
                deleteCount += trans.Delete(dailyLog);
            }, token).ConfigureAwait(false);

            return deleteCount;
        }
        public async Task<int> ReadActionAuthorizationForDailyLog(long dailyLogId, CancellationToken token)
        {
            const string sql = @"SELECT ActionAuthorization 
               FROM DailyLog
               WHERE Id == ?";

            // Returns 0 when there is no connection or when the query throws; the exception
            // message is logged and not rethrown.
            var conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);
            int actionAuthorization = 0;
            if (conn != null)
            {
                try
                {
                    actionAuthorization = await conn.ExecuteScalarAsync<int>(sql, dailyLogId).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
            }

            // Cancellation is checked only after the query, so a cancelled token throws even when
            // a value was read.
            token.ThrowIfCancellationRequested();
            return actionAuthorization;
        }

        private DailyLog ForceConversionToDailyLog(JoinedDailyLog joinedDailyLog)
        {
            return DailyLog.Copy(joinedDailyLog);
        }
    }
}
