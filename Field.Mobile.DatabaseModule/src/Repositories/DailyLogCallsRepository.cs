/*
 * Stores daily log call entries locally and serves the reads, merge and status updates that sync
 * them with the server. A call links to its parent daily log by the server DailyLogId, or by
 * DailyLogClientId while the log has never synced. The methods taking a ProjectItemIdentifier pick
 * the column from its ItemId. Reads that show who last changed a call join Contact into the nested
 * JoinedDailyLogCallLog type, and ForceConversionToCall then copies each row into a plain
 * DailyLogCallLog. Sending follows the same cycle as other log children: GetAllRecordsPendingSend,
 * then UpdateFromServer or UpdateFailedToSend, each run inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class DailyLogCallsRepository : BaseRepository<DailyLogCallLog, Guid>, IDailyLogCallsRepository
    {
        /// <summary>
        /// Carries the joined contact name and the send-error column, which DailyLogCallLog has no
        /// field for. Callers only ever receive converted copies.
        /// </summary>
        internal class JoinedDailyLogCallLog : DailyLogCallLog
        {
            public string LastUpdatedUserName { get; set; }
            public string SendError { get; set; }
        }

        #region Queries

        /// <summary>
        /// With a connection passed in, the delete runs synchronously on it, inside the caller's
        /// transaction. Without one, it goes through the repository's Execute. The number of
        /// deleted rows is returned.
        /// </summary>
        public async Task<int> DeleteCallByDailyLogId(long dailyLogId, CancellationToken token, SQLite.SQLiteConnection transaction = null)
        {
            string sql = @"DELETE
                         FROM DailyLogCallLog
                         WHERE DailyLogId = ?";

            return transaction != null ? transaction.Execute(sql, dailyLogId) : await Execute(sql, token, dailyLogId).ConfigureAwait(false);
        }

        /// <summary>
        /// Rows waiting to be sent and rows awaiting deletion are returned together.
        /// IsPendingDelete tells them apart.
        /// </summary>
        public async Task<List<DailyLogCallLog>> GetAllRecordsPendingSend(CancellationToken token)
        {
            var sql = @"SELECT * 
                         FROM DailyLogCallLog
                         WHERE IsPendingSend == 1 OR IsPendingDelete == 1";

            var results = await Query<DailyLogCallLog>(sql, token).ConfigureAwait(false);

            return results ?? new List<DailyLogCallLog>();
        }

        /// <summary>
        /// A DailyLogId of 0 marks calls whose parent log has not been assigned a server id yet.
        /// </summary>
        public async Task<List<DailyLogCallLog>> GetAllRecordsWithoutADailyLogId(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM DailyLogCallLog 
                         WHERE DailyLogId == 0 ";

            var results = await Query<DailyLogCallLog>(sql, token).ConfigureAwait(false);

            return results ?? new List<DailyLogCallLog>();
        }

        public async Task<List<DailyLogCallLog>> GetAllRecordsWithSendError(CancellationToken token)
        {

            // The error text is read from the joined SendError column and set on SendErrorText
            // before each row is converted.
            var results = await ReadAllRecordsWithSendError<JoinedDailyLogCallLog>(nameof(DailyLogCallLog), token).ConfigureAwait(false);

            var callLogs = new List<DailyLogCallLog>();
            if (results == null || !results.Any())
                return callLogs;

            foreach (var joinedCallLog in results)
            {
                joinedCallLog.SendErrorText = joinedCallLog.SendError;
                callLogs.Add(ForceConversionToCall(joinedCallLog));
            }

            return callLogs;
        }

        public async Task<MergeResult<DailyLogCallLog>> MergeCallLogsForDailyLog(ProjectItemIdentifier dailyLogIdentifier, List<DailyLogCallLog> remoteList, CancellationToken token)
        {
            // Passing true loads locally deleted calls too, which the filter below needs in order
            // to see them. For example, if local call A is pending delete and the remote list
            // holds A and B, only B is passed to Merge.
            var localCallLogs = await ReadChildLogsForDailyLog(dailyLogIdentifier, token, true).ConfigureAwait(false);
            //If the remote is the same as the local and the local is pending delete, then don't process the remote
            var filteredRemoteList = remoteList.Where(x => !localCallLogs.Any(y => y.ClientId == x.ClientId && y.IsPendingDelete)).ToList();
            return await this.Merge(localCallLogs, filteredRemoteList, token).ConfigureAwait(false);
        }

        public async Task<DailyLogCallLog> ReadChildLogByClientId(Guid callClientId, CancellationToken token)
        {
            // The LEFT JOIN keeps a call even when no contact has its UpdatedById, leaving
            // LastUpdatedUserName null.
            var sql = @"SELECT dlC.*, c.Name as LastUpdatedUserName
                         FROM DailyLogCallLog dlC
                            LEFT JOIN Contact c ON c.GlobalUserId == dlC.UpdatedById
                                WHERE dlC.ClientId == ?";

            var results = await Query<JoinedDailyLogCallLog>(sql, token, callClientId).ConfigureAwait(false);
            // Returns null when no call has this client id.
            if (results == null || results.Count == 0) return null;

            return ForceConversionToCall(results.First());
        }

        public async Task<List<DailyLogCallLog>> ReadChildLogsForDailyLog(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false)
        {
            // ItemId 0 means the parent log has never synced. For example, ItemId 0 filters on
            // DailyLogClientId using ItemClientId, while ItemId 42 filters on DailyLogId = 42.
            var hasNeverSynced = dailyLogIdentifier.ItemId == 0;
            var sql = @"SELECT *
                         FROM DailyLogCallLog";

            sql += hasNeverSynced ? " WHERE DailyLogClientId == ?" : " WHERE DailyLogId == ?";
            // Calls marked for deletion are hidden unless the caller asks for them.
            if (!includePendingDelete)
            {
                sql += " AND IsPendingDelete == 0";
            }

            // Boxing to object gives both branches one type, so either kind of id can be bound to
            // the single placeholder.
            var id = hasNeverSynced ? (object)dailyLogIdentifier.ItemClientId : dailyLogIdentifier.ItemId;

            var results = await Query<DailyLogCallLog>(sql, token, id).ConfigureAwait(false);

            if (results == null || results.Count == 0) return new List<DailyLogCallLog>();

            return results;
        }

        /// <summary>
        /// Same filter as ReadChildLogsForDailyLog, plus the name of the contact who last updated
        /// each call. Calls with no matching contact are still returned.
        /// </summary>
        public async Task<List<DailyLogCallLog>> ReadCallsForDailyLogWithUpdateInfo(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false)
        {
            var hasNeverSynced = dailyLogIdentifier.ItemId == 0;
            var sql = @"SELECT dlC.*, c.Name as LastUpdatedUserName
                         FROM DailyLogCallLog dlC
                            LEFT JOIN Contact c ON c.GlobalUserId == dlC.UpdatedById";

            sql += hasNeverSynced ? " WHERE DailyLogClientId == ?" : " WHERE DailyLogId == ?";
            if (!includePendingDelete)
            {
                sql += " AND IsPendingDelete == 0";
            }

            var id = hasNeverSynced ? (object)dailyLogIdentifier.ItemClientId : dailyLogIdentifier.ItemId;

            var results = await Query<JoinedDailyLogCallLog>(sql, token, id).ConfigureAwait(false);

            if (results == null || results.Count == 0) return new List<DailyLogCallLog>();

            return results.Select(ForceConversionToCall).ToList();
        }

        /// <summary>
        /// If no record has this client id, it is silently skipped. Otherwise the record is flagged
        /// as failed and saved in the same transaction as the lookup.
        /// </summary>
        public async Task UpdateFailedToSend(Guid callClientId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var record = trans.Find<DailyLogCallLog>(r => r.ClientId.Equals(callClientId));
                if (record != null)
                {
                    record.MarkAsFailedSend();
                    trans.Update(record);
                }
            }, token).ConfigureAwait(false);
        }

        public async Task UpdateFromServer(DailyLogCallLog call, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var record = trans.Find<DailyLogCallLog>(r => r.ClientId.Equals(call.ClientId));
                // Only calls already stored locally are updated. An unknown ClientId is ignored.
                if (record == null) { return; }

                // A call deleted locally while its send was in flight is removed, not refreshed
                // from the server.
                if (record.IsPendingDelete)
                {
                    trans.Delete(record);
                    return;
                }

                // The server fields are copied first, and MarkAsSent is applied after, so it is
                // the last change before the save.
                record.Copy(call);
                record.MarkAsSent();

                trans.Update(record);
            }, token).ConfigureAwait(false);
        }

        #endregion
        #region Base Overrides
        protected override Expression<Func<DailyLogCallLog, bool>> FindQuery(DailyLogCallLog item)
        {
            // The Id is compared only when nonzero. An unsynced call with Id 0 is therefore
            // matched by ClientId alone.
            return c => ((c.Id != 0 && c.Id == item.Id) || c.ClientId == item.ClientId);
        }

        protected override Expression<Func<DailyLogCallLog, bool>> FindQueryById(Guid clientId)
        {
            return d => d.ClientId == clientId;
        }

        #endregion
        /// <summary>
        /// Returns a fresh DailyLogCallLog holding the copied fields plus LastUpdatedUser taken
        /// from the joined contact name.
        /// </summary>
        private DailyLogCallLog ForceConversionToCall(JoinedDailyLogCallLog joinedActivity)
        {
            var call = new DailyLogCallLog();
            call.Copy(joinedActivity);
            call.LastUpdatedUser = joinedActivity.LastUpdatedUserName;
            return call;
        }
    }
}
