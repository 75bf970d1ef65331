/*
 * Stores daily log activity entries locally and serves the reads and updates that sync them with
 * the server. An entry links to its parent daily log by the server DailyLogId once that exists, or
 * by DailyLogClientId before the log has synced. Each read chooses the column from
 * ProjectItemIdentifier.ItemId. Joined reads load rows into the nested JoinedDailyLogActivity type
 * to pick up extra columns, then ForceConversionToActivity copies each one into a plain
 * DailyLogActivity. Pending rows come from GetAllRecordsPendingSend and are later settled by
 * UpdateFromServer or UpdateFailedToSend, each of which runs inside a transaction.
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
    public class DailyLogActivityRepository : BaseRepository<DailyLogActivity, Guid>, IDailyLogActivityRepository
    {
        /// <summary>
        /// Holds the columns produced by joins or by the send-error query that DailyLogActivity has
        /// no place for. Instances are converted before they leave this class and are never
        /// returned as they are.
        /// </summary>
        internal class JoinedDailyLogActivity : DailyLogActivity
        {
            public string LastUpdatedUserName { get; set; }
            public string LastUpdatedOrgName { get; set; }
            public string SendError { get; set; }
        }

        #region Queries

        /// <summary>
        /// Rows waiting to be sent and rows marked for deletion come back together, so callers have
        /// to check IsPendingDelete to tell a send from a delete.
        /// </summary>
        public async Task<List<DailyLogActivity>> GetAllRecordsPendingSend(CancellationToken token)
        {
            var sql = @"SELECT * 
                         FROM DailyLogActivity
                         WHERE IsPendingSend == 1 OR IsPendingDelete == 1";

            var results = await Query<DailyLogActivity>(sql, token).ConfigureAwait(false);

            return results ?? new List<DailyLogActivity>();
        }

        public async Task<List<DailyLogActivity>> GetAllRecordsWithSendError(CancellationToken token)
        {

            // The error text arrives in the joined type's SendError column. It is moved onto
            // SendErrorText before each row is converted.
            var results = await ReadAllRecordsWithSendError<JoinedDailyLogActivity>(nameof(DailyLogActivity), token).ConfigureAwait(false);

            var activities = new List<DailyLogActivity>();
            if (results == null || !results.Any())
                return activities;

            foreach (var joinedActivity in results)
            {
                joinedActivity.SendErrorText = joinedActivity.SendError;
                activities.Add(ForceConversionToActivity(joinedActivity));
            }

            return activities;
        }

        /// <summary>
        /// A DailyLogId of 0 marks entries whose parent log has no server id yet.
        /// </summary>
        public async Task<List<DailyLogActivity>> GetAllRecordsWithoutADailyLogId(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM DailyLogActivity 
                         WHERE DailyLogId == 0 ";

            var results = await Query<DailyLogActivity>(sql, token).ConfigureAwait(false);

            return results ?? new List<DailyLogActivity>();
        }

        public async Task<List<DailyLogActivity>> ReadChildLogsForDailyLog(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false)
        {
            // ItemId 0 means the daily log has never reached the server, so its children can only
            // be found by client id. For example, ItemId 0 gives "WHERE DailyLogClientId == ?"
            // bound to ItemClientId, while ItemId 42 gives "WHERE DailyLogId == ?" bound to 42.
            var hasNeverSynced = dailyLogIdentifier.ItemId == 0;
            var sql = @"SELECT *
                         FROM DailyLogActivity";

            sql += hasNeverSynced ? " WHERE DailyLogClientId == ?" : " WHERE DailyLogId == ?";
            // By default, entries marked for deletion are left out. Passing true includes them.
            if (!includePendingDelete)
            {
                sql += " AND IsPendingDelete == 0";
            }

            // The cast to object gives both branches of the conditional one type, so either id can
            // be passed as the single query parameter.
            var id = hasNeverSynced ? (object)dailyLogIdentifier.ItemClientId : dailyLogIdentifier.ItemId;

            var results = await Query<DailyLogActivity>(sql, token, id).ConfigureAwait(false);

            return results ?? new List<DailyLogActivity>();
        }

        /// <summary>
        /// UpdatedById is joined against Contact.GlobalUserId, and that contact's OrganizationId
        /// against Organization.Id. Because they are LEFT JOINs an activity with no match is still
        /// returned, with null names.
        /// </summary>
        public async Task<List<DailyLogActivity>> ReadActivityLogsForDailyLogJoined(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false)
        {
            var hasNeverSynced = dailyLogIdentifier.ItemId == 0;
            var sql = @"SELECT dlA.*, c.Name as LastUpdatedUserName, org.OrganizationName as LastUpdatedOrgName
                         FROM DailyLogActivity dlA
                           LEFT JOIN Contact c ON c.GlobalUserId == dlA.UpdatedById
                           LEFT JOIN Organization org ON org.Id == c.OrganizationId";

            sql += hasNeverSynced ? " WHERE DailyLogClientId == ?" : " WHERE DailyLogId == ?";
            if (!includePendingDelete)
            {
                sql += " AND IsPendingDelete == 0";
            }

            var id = hasNeverSynced ? (object)dailyLogIdentifier.ItemClientId : dailyLogIdentifier.ItemId;

            // The LEFT JOINs keep every activity. The user and organization names are null when no
            // contact or organization matches.
            var results = await Query<JoinedDailyLogActivity>(sql, token, id).ConfigureAwait(false);

            // Each joined row becomes a plain DailyLogActivity with its user and organization
            // names filled in. A null result becomes an empty list.
            return results?.Select(ForceConversionToActivity).ToList() ?? new List<DailyLogActivity>();
        }

        public async Task<DailyLogActivity> ReadChildLogByClientId(Guid activityLogClientId, CancellationToken token)
        {
            string sql = @"SELECT *
                         FROM DailyLogActivity
                         WHERE ClientId == ?";

            var results = await Query<DailyLogActivity>(sql, token, activityLogClientId).ConfigureAwait(false);

            // Returns null when no row has this client id.
            return results?.FirstOrDefault();
        }

        /// <summary>
        /// If no record has this client id, nothing happens. Otherwise the lookup, the failed flag
        /// and the save all happen in one transaction.
        /// </summary>
        public async Task UpdateFailedToSend(Guid activityLogClientId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var record = trans.Find<DailyLogActivity>(r => r.ClientId.Equals(activityLogClientId));
                if (record != null)
                {
                    record.MarkAsFailedSend();
                    trans.Update(record);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// When a connection is passed in, the delete runs synchronously on it and becomes part of
        /// the caller's open transaction. Otherwise it goes through the repository's own Execute.
        /// Either way the result is the number of rows deleted.
        /// </summary>
        public async Task<int> DeleteActivityLogsByDailyLogId(long dailyLogId, CancellationToken token, SQLite.SQLiteConnection transaction = null)
        {
            string sql = @"DELETE
                         FROM DailyLogActivity
                         WHERE DailyLogId = ?";

            return transaction != null ? transaction.Execute(sql, dailyLogId) : await Execute(sql, token, dailyLogId).ConfigureAwait(false);
        }

        public async Task UpdateFromServer(DailyLogActivity activityLog, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var record = trans.Find<DailyLogActivity>(r => r.ClientId.Equals(activityLog.ClientId));
                // Only records already stored locally are updated. A ClientId the store does not
                // know is skipped.
                if (record == null) { return; }

                // A record the user marked for deletion while its send was in flight is removed,
                // not overwritten with the server's copy.
                if (record.IsPendingDelete)
                {
                    trans.Delete(record);
                    return;
                }

                // The server values are copied first and MarkAsSent runs after, so the sent state
                // is the last change before the row is saved.
                record.Copy(activityLog);
                record.MarkAsSent();

                trans.Update(record);
            }, token).ConfigureAwait(false);
        }

        #endregion
        #region Base Overrides
        
        protected override Expression<Func<DailyLogActivity, bool>> FindQuery(DailyLogActivity item)
        {
            // The server Id is compared only when it is nonzero. For an unsynced item with Id 0,
            // the first clause is false for every row, so the match falls to ClientId alone.
            return a => ((a.Id != 0 && a.Id == item.Id) || a.ClientId == item.ClientId);
        }

        protected override Expression<Func<DailyLogActivity, bool>> FindQueryById(Guid clientId)
        {
            return a => a.ClientId == clientId;
        }

        #endregion

        /// <summary>
        /// Builds a new DailyLogActivity rather than returning the joined subtype. It carries the
        /// copied fields plus LastUpdatedUser and LastUpdatedOrg from the join.
        /// </summary>
        DailyLogActivity ForceConversionToActivity(JoinedDailyLogActivity joinedActivity)
        {
            var activity = new DailyLogActivity();
            activity.Copy(joinedActivity);
            activity.LastUpdatedUser = joinedActivity.LastUpdatedUserName;
            activity.LastUpdatedOrg = joinedActivity.LastUpdatedOrgName;
            return activity;
        }
    }
}
