/*
 * Stores equipment entries of a daily log in the local SQLite database and keeps them in step with
 * the server. A daily log that has never synced has ItemId 0, so its children are matched on
 * DailyLogClientId instead of DailyLogId. Reads that need display names query the
 * JoinedDailyLogEquipment subclass and convert each row back to a plain DailyLogEquipment. Sync
 * moves rows through pending-send, failed-send and sent states via MarkAsFailedSend and
 * MarkAsSent, and server merges skip entries the user deleted but has not yet sent.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class DailyLogEquipmentRepository : BaseRepository<DailyLogEquipment, Guid>, IDailyLogEquipmentRepository
    {
        /// <summary>
        /// Given a connection, the delete runs synchronously on it, so it commits or rolls back
        /// with the caller's other work; otherwise it goes through the base Execute. Returns the
        /// rows deleted, 0 when there are none.
        /// </summary>
        public async Task<int> DeleteEquipmentLogsByDailyLogId(long dailyLogId, CancellationToken token, SQLiteConnection transaction = null)
        {
            var sql = @"DELETE
                         FROM DailyLogEquipment
                         WHERE DailyLogId = ?";

            int rowsEffected;
            if (transaction != null)
            {
                rowsEffected = transaction.Execute(sql, dailyLogId);
            }
            else
            {
                rowsEffected = await Execute(sql, token, dailyLogId).ConfigureAwait(false);
            }

            return rowsEffected;
        }

        public async Task<List<DailyLogEquipment>> GetAllRecordsPendingSend(CancellationToken token)
        {
            // Rows flagged for deletion are included so that deletions go out as well as edits.
            var sql = @"SELECT * 
                         FROM DailyLogEquipment
                         WHERE IsPendingSend == 1 OR IsPendingDelete == 1";

            var results = await Query<DailyLogEquipment>(sql, token).ConfigureAwait(false);

            return results ?? new List<DailyLogEquipment>();
        }

        public async Task<List<DailyLogEquipment>> GetAllRecordsWithoutADailyLogId(CancellationToken token)
        {
            // A DailyLogId of 0 marks rows whose parent daily log has no server id yet, the same
            // convention ReadChildLogsForDailyLog uses.
            var sql = @"SELECT *
                         FROM DailyLogEquipment 
                         WHERE DailyLogId == 0 ";

            var results = await Query<DailyLogEquipment>(sql, token).ConfigureAwait(false);

            return results ?? new List<DailyLogEquipment>();
        }

        public async Task<List<DailyLogEquipment>> GetAllRecordsWithSendError(CancellationToken token)
        {
            var equipmentLogs = await ReadAllRecordsWithSendError<JoinedDailyLogEquipment>("DailyLogEquipment", token).ConfigureAwait(false);

            if (equipmentLogs == null || !equipmentLogs.Any())
                return new List<DailyLogEquipment>();

            foreach (var joinedEquipment in equipmentLogs)
            {
                // The raw SendError column is moved into SendErrorText before conversion, so the
                // value is on the source object when Copy builds the plain record.
                joinedEquipment.SendErrorText = joinedEquipment.SendError;
            }

            return ConvertJoinedEquipmentLogsToWorkLogs(equipmentLogs);
        }

        /// <summary>
        /// Looks up equipment by its server Id; an overload below uses ClientId. Both return the
        /// first match or null.
        /// </summary>
        public async Task<Equipment> GetEquipmentForEquipmentLog(long equipmentId, CancellationToken token)
        {
            var sql = @"SELECT * 
                         FROM Equipment
                         WHERE Id == ?";

            var results = await Query<Equipment>(sql, token, equipmentId).ConfigureAwait(false);

            return results?.FirstOrDefault(); 
        }

        public async Task<Equipment> GetEquipmentForEquipmentLog(Guid equipmentClientId, CancellationToken token)
        {
            var sql = @"SELECT * 
                         FROM Equipment
                         WHERE ClientId == ?";

            var results = await Query<Equipment>(sql, token, equipmentClientId).ConfigureAwait(false);

            return results?.FirstOrDefault();
        }

        public async Task<MergeResult<DailyLogEquipment>> MergeEquipmentLogsForDailyLog(ProjectItemIdentifier dailyLogIdentifier, List<DailyLogEquipment> remoteList,
            CancellationToken token)
        {
            // Pending deletes are included so the filter below can see them.
            var localWorkLogs = await ReadChildLogsForDailyLog(dailyLogIdentifier, token, true).ConfigureAwait(false);

            // Drops every remote entry whose ClientId matches a local row awaiting deletion.
            // Example: a local row C with IsPendingDelete set and remote rows C and D leave only D
            // for the merge. remoteList must not be null.
            var filteredRemoteList = remoteList.Where(x => !localWorkLogs.Any(y => y.ClientId == x.ClientId && y.IsPendingDelete)).ToList();

            var result = await this.Merge(localWorkLogs, filteredRemoteList, token).ConfigureAwait(false);

            return result;
        }

        public async Task<DailyLogEquipment> ReadChildLogByClientId(Guid equipmentLogClientId, CancellationToken token)
        {
            // The LEFT JOINs keep the log row when no contact or equipment matches, leaving the
            // names null; the aliases fill JoinedDailyLogEquipment's properties by column name.
            // Rows pending delete are hidden.
            var sql = @"SELECT w.*, c.Name LastUpdatedByName, e.Description Name
                         FROM DailyLogEquipment w
                         LEFT JOIN Contact c ON w.UpdatedById = c.GlobalUserId
                         LEFT JOIN Equipment e ON w.EquipmentClientId = e.ClientId 
                         WHERE w.ClientId == ? AND w.IsPendingDelete == 0";

            var joinedEquipmentLogs = await Query<JoinedDailyLogEquipment>(sql, token, equipmentLogClientId).ConfigureAwait(false) ?? new List<JoinedDailyLogEquipment>();

            var equipmentLogs = ConvertJoinedEquipmentLogsToWorkLogs(joinedEquipmentLogs);

            return equipmentLogs.FirstOrDefault();
        }

        public async Task<List<DailyLogEquipment>> ReadChildLogsForDailyLog(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false)
        {
            // Example: ItemId 0 with ItemClientId G gives "WHERE DailyLogClientId == ?" bound to
            // G; ItemId 42 gives "WHERE DailyLogId == ?" bound to 42.
            var hasNeverSynced = dailyLogIdentifier.ItemId == 0;
            var sql = @"SELECT *
                         FROM DailyLogEquipment";
            sql += hasNeverSynced ? " WHERE DailyLogClientId == ?" : " WHERE DailyLogId == ?";

            if (!includePendingDelete)
            {
                sql += " AND IsPendingDelete == 0";
            }

            // Casting to object gives both branches one type, since one is a Guid and the other a
            // long.
            var id = hasNeverSynced ? (object) dailyLogIdentifier.ItemClientId : dailyLogIdentifier.ItemId;

            var dailyLogs = await Query<DailyLogEquipment>(sql, token, id).ConfigureAwait(false) ??
                           new List<DailyLogEquipment>();

            return dailyLogs;
        }

        public async Task<List<DailyLogEquipment>> ReadEquipmentLogsForDailyLogWithUpdateInfo(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false)
        {
            var hasNeverSynced = dailyLogIdentifier.ItemId == 0;
            // Same parent selection as ReadChildLogsForDailyLog, plus the updater's contact name
            // and the equipment description.
            var sql = @"SELECT w.*, c.Name LastUpdatedByName, e.Description Name
                         FROM DailyLogEquipment w
                         LEFT JOIN Contact c ON w.UpdatedById = c.GlobalUserId
                         LEFT JOIN Equipment e ON w.EquipmentClientId = e.ClientId";
            sql += hasNeverSynced ? " WHERE w.DailyLogClientId == ?" : " WHERE w.DailyLogId == ?";

            if (!includePendingDelete)
            {
                sql += " AND w.IsPendingDelete == 0";
            }

            var id = hasNeverSynced ? (object) dailyLogIdentifier.ItemClientId : dailyLogIdentifier.ItemId;

            var joinedEquipmentLogs = await Query<JoinedDailyLogEquipment>(sql, token, id).ConfigureAwait(false) ?? 
                new List<JoinedDailyLogEquipment>();

            var equipmentLogs = ConvertJoinedEquipmentLogsToWorkLogs(joinedEquipmentLogs);

            return equipmentLogs;
        }

        public async Task UpdateFailedToSend(Guid equipmentLogClientId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var preexistingRecord = trans.Find<DailyLogEquipment>(record => record.ClientId.Equals(equipmentLogClientId));

                if (preexistingRecord == null)
                    return;

                // The flag change and the update happen in one transaction; a missing row leaves
                // the table unchanged.
                preexistingRecord.MarkAsFailedSend();

                trans.Update(preexistingRecord);
            }, token).ConfigureAwait(false);
        }

        public async Task UpdateFromServer(DailyLogEquipment equipmentLog, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var preexistingRecord = trans.Find<DailyLogEquipment>(record => record.ClientId.Equals(equipmentLog.ClientId));

                if (preexistingRecord == null)
                    return;

                // A row marked for deletion is removed rather than overwritten with server values.
                if (preexistingRecord.IsPendingDelete)
                {
                    trans.Delete(preexistingRecord);
                }
                else
                {
                    // Otherwise the server values replace the local ones, and the row is marked
                    // sent and saved in the same transaction.
                    preexistingRecord.Copy(equipmentLog);

                    preexistingRecord.MarkAsSent();

                    trans.Update(preexistingRecord);
                }
            }, token).ConfigureAwait(false);
        }

        protected override Expression<Func<DailyLogEquipment, bool>> FindQuery(DailyLogEquipment item)
        {
            // && binds tighter than ||, so this matches an equal nonzero Id or an equal ClientId;
            // an item with Id 0 matches only by ClientId.
            return (e => e.Id != 0 && e.Id == item.Id || e.ClientId == item.ClientId);
        }

        protected override Expression<Func<DailyLogEquipment, bool>> FindQueryById(Guid clientId)
        {
            return (d => d.ClientId == clientId);
        }
        
        /// <summary>
        /// Copies each joined row into a fresh DailyLogEquipment, then moves the join aliases onto
        /// LastUpdatedBy and EquipmentName, so callers get the base type. Empty input gives an
        /// empty list.
        /// </summary>
        private List<DailyLogEquipment> ConvertJoinedEquipmentLogsToWorkLogs(List<JoinedDailyLogEquipment> joinedEquipmentLogs)
        {
            var convertedWorkLogs = joinedEquipmentLogs.Select(x =>
            {
                var converted = new DailyLogEquipment();
                converted.Copy(x);

                converted.LastUpdatedBy = x.LastUpdatedByName;
                converted.EquipmentName = x.Name;

                return converted;
            }).ToList();

            return convertedWorkLogs;
        }

        /// <summary>
        /// Query target carrying the extra aliased columns from the joins; the SQLite layer maps
        /// result columns to these properties by name.
        /// </summary>
        internal class JoinedDailyLogEquipment : DailyLogEquipment
        {
            /// <summary>
            /// Local variable only
            /// </summary>
            public string LastUpdatedByName { get; set; }

            /// <summary>
            /// Local variable only
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// Filled only when a query selects a SendError column; the joined reads in this class
            /// leave it null.
            /// </summary>
            public string SendError { get; set; }
        }
    }
}
