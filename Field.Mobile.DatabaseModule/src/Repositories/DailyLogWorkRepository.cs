using System;
using System.Collections.Generic;
using System.Linq;
using Field.Mobile.Common;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using SQLite;
using System.Threading;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// Stores daily log work entries offline, keyed by ClientId, and fills display names from the
    /// Contact and Organization tables when reading for the screen.
    /// </summary>
    public class DailyLogWorkRepository : BaseRepository<DailyLogWork, Guid>, IDailyLogWorkRepository
    {
        /// <summary>
        /// Row shape for the joined queries: the extra columns come from SQL aliases and are copied
        /// onto a plain DailyLogWork before leaving this class.
        /// </summary>
        internal class JoinedDailyLogWork : DailyLogWork
        {
            public string LastUpdatedByName { get; set; }

            public string OrgName { get; set; }

            public string ContactName { get; set; }
            
            /// <summary>
            /// Filled by ReadAllRecordsWithSendError and moved into SendErrorText, since that is
            /// the property callers read.
            /// </summary>
            public string SendError { get; set; }
        }

        [Dependency]
        public IOrganizationRepository OrganizationRepository { get; set; }

        [Dependency]
        public IContactRepository ContactRepository { get; set; }

        /// <summary>
        /// Merges the local work logs with an updated list from the server and then saves the logs to the database
        /// </summary>
        /// <param name="dailyLogIdentifier">Identifier containing the daily log's ItemId and ItemClientId</param>
        /// <param name="remoteList">Work logs from the server</param>
        /// <param name="token">Cancellation token</param>
        /// <returns>Merge results of the children items</returns>
        public async Task<MergeResult<DailyLogWork>> MergeWorkLogsForDailyLog(ProjectItemIdentifier dailyLogIdentifier, List<DailyLogWork> remoteList, CancellationToken token)
        {
            // Pending-delete rows are read as well, so the filter below can see them and the merge
            // can match them.
            var localWorkLogs = await ReadChildLogsForDailyLog(dailyLogIdentifier, token, true).ConfigureAwait(false);

            //  Make sure the remote list only includes work logs that aren't pending delete
            var filteredRemoteList = remoteList.Where(x => !localWorkLogs.Any(y => y.ClientId == x.ClientId && y.IsPendingDelete)).ToList();


            return await this.Merge(localWorkLogs, filteredRemoteList, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads all the DailyLogWork records from the database pending a send to the server.
        /// </summary>
        /// <param name="token">Cancellation token</param>
        /// <returns>List of DailyLogWork pending a send</returns>
        public async Task<List<DailyLogWork>> GetAllRecordsPendingSend(CancellationToken token) 
        {
            // Rows pending delete count as pending send too, so deletions still reach the server.
            var sql = $@"SELECT * 
                         FROM DailyLogWork
                         WHERE IsPendingSend == 1 OR IsPendingDelete == 1";

            var results = await Query<DailyLogWork>(sql, token).ConfigureAwait(false);
            return results ?? new List<DailyLogWork>();
        }

        /// <summary>
        /// Reads all the records from the database that have failed offline sync from the server.
        /// </summary>
        /// <param name="token">Cancellation token</param>
        /// <returns>List of records with send errors</returns>
        public async Task<List<DailyLogWork>> GetAllRecordsWithSendError(CancellationToken token)
        {
            // Read into the joined shape so the SendError column can be picked up.
            var results = await ReadAllRecordsWithSendError<JoinedDailyLogWork>("DailyLogWork", token).ConfigureAwait(false);

            if (results == null || !results.Any())
                return new List<DailyLogWork>();

            foreach (var joinedActivity in results)
            {
                // Copied before conversion, because the converter builds new objects from the
                // DailyLogWork fields only.
                joinedActivity.SendErrorText = joinedActivity.SendError;
            }

            return ConvertJoinedWorkLogsToWorkLogs(results);
        }

        /// <summary>
        /// Reads all the DailyLogWork records from the database where the DailyLogId == 0.
        /// </summary>
        /// <param name="token">Cancellation token</param>
        /// <returns>List of DailyLogWork without a DailyLogId</returns>
        public async Task<List<DailyLogWork>> GetAllRecordsWithoutADailyLogId(CancellationToken token)
        {
            var sql = $@"SELECT *
                         FROM DailyLogWork 
                         WHERE DailyLogId == 0 ";

            var results = await Query<DailyLogWork>(sql, token).ConfigureAwait(false);
            return results ?? new List<DailyLogWork>();
        }

        /// <summary>
        /// Reads child DailyLogWork records off the database by the DailyLog's identifier
        /// </summary>
        /// <param name="dailyLogIdentifier">Identifier containing the DailyLog's ItemId and ItemClientId</param>
        /// <param name="token">Cancellation token</param>
        /// <param name="includePendingDelete">Determines if the results list is going to include any items that are pending delete or not</param>
        /// <returns>List of DailyLogWork objects belonging to that DailyLog</returns>
        public async Task<List<DailyLogWork>> ReadChildLogsForDailyLog(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false)
        {
            //ItemId is 0 if the parent DailyLog has never been synced to the server (won't have an Item Id)
            var hasNeverSynced = dailyLogIdentifier.ItemId == 0;

            var sql = $@"SELECT *
                         FROM DailyLogWork";

            // A log that has never synced has no server id yet (0), so its children can only be
            // matched by the parent's ClientId.
            sql += hasNeverSynced ? " WHERE DailyLogClientId == ?" : " WHERE DailyLogId == ?";

            if (!includePendingDelete)
            {
                sql += " AND IsPendingDelete == 0";
            }

            // The bound value must match the column chosen above: the ClientId for an unsynced
            // parent, the ItemId otherwise.
            var id = hasNeverSynced ? (object)dailyLogIdentifier.ItemClientId : (object)dailyLogIdentifier.ItemId;

            var results = await Query<DailyLogWork>(sql, token, id).ConfigureAwait(false);
            return results ?? new List<DailyLogWork>();
        }

        /// <summary>
        /// Reads all the DailyLogWork records that belong to a DailyLog by ID
        /// </summary>
        /// <param name="dailyLogIdentifier">Identifier containing the DailyLog's ItemId and ItemClientId</param>
        /// <param name="token">Cancellation token</param>
        /// <param name="includePendingDelete">Determines if the results list is going to include any items that are pending delete or not</param>
        /// <returns>List of DailyLogWork objects with LastUpdatedByName property populated from the Contact table</returns>
        public async Task<List<DailyLogWork>> ReadWorkLogsForDailyLogWithUpdateInfo(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false)
        {
            //ItemId is 0 if the parent DailyLog has never been synced to the server (won't have an Item Id)
            var hasNeverSynced = dailyLogIdentifier.ItemId == 0;

            // LEFT JOINs keep work rows that have no matching contact or organization; those name
            // fields come back null.
            var sql = $@"SELECT w.*, c.Name LastUpdatedByName, c2.Name ContactName,
                            o.OrganizationName OrgName
                         FROM DailyLogWork w
                         LEFT JOIN Contact c ON w.UpdatedById = c.GlobalUserId
                         LEFT JOIN Contact c2 ON w.GlobalUserId = c2.GlobalUserId
                         LEFT JOIN Organization o ON w.OrganizationId = o.Id";

            sql += hasNeverSynced ? " WHERE w.DailyLogClientId == ?" : " WHERE w.DailyLogId == ?";

            if (!includePendingDelete)
            {
                // Unqualified column name; it resolves to w because neither Contact nor
                // Organization is selected with that name here.
                sql += " AND IsPendingDelete == 0";
            }

            var id = hasNeverSynced ? (object)dailyLogIdentifier.ItemClientId : (object)dailyLogIdentifier.ItemId;

            var work = await Query<JoinedDailyLogWork>(sql, token, id).ConfigureAwait(false) ?? new List<JoinedDailyLogWork>();
            return ConvertJoinedWorkLogsToWorkLogs(work);
        }

        public async Task<DailyLogWork> ReadChildLogByClientId(Guid workLogClientId, CancellationToken token)
        {
            // Only the updater's name is joined here, so OrgOrContactName on the result stays
            // null.
            var sql = $@"SELECT w.*, c.Name LastUpdatedByName
                         FROM DailyLogWork w
                         LEFT JOIN Contact c ON w.UpdatedById = c.GlobalUserId
                         WHERE w.ClientId == ? AND IsPendingDelete == 0";

            // Pending-delete rows are excluded, so a work log awaiting deletion returns null just
            // like a missing one.
            var work = await Query<JoinedDailyLogWork>(sql, token, workLogClientId).ConfigureAwait(false) ?? new List<JoinedDailyLogWork>();

            return ConvertJoinedWorkLogsToWorkLogs(work).FirstOrDefault();
        }

        /// <summary>
        /// Deletes all DailyLogWork rows in the database for a DailyLog
        /// </summary>
        /// <param name="dailyLogId">ID of the DailyLog</param>
        /// <param name="token">Cancellation token</param>
        /// <param name="transaction">Database transaction connection if being done as part of a larger transaction, leave null to perform its own transaction</param>
        /// <returns>Number of rows affected</returns>
        public async Task<int> DeleteWorkLogsByDailyLogId(long dailyLogId, CancellationToken token, SQLiteConnection transaction = null)
        {
            // Matches only by server DailyLogId, so children of a parent that never synced
            // (DailyLogId 0) are not removed by a real id.
            var sql = $@"DELETE
                         FROM DailyLogWork
                         WHERE DailyLogId = ?";

            // Runs directly on the caller's connection so the delete commits or rolls back with
            // the larger transaction.
            if (transaction != null)
                return transaction.Execute(sql, dailyLogId);

            return await Execute(sql, token, dailyLogId).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the organization or contact associated with the work log
        /// </summary>
        /// <param name="workLogClientId">ClientId of the work log</param>
        /// <param name="token">Cancellation token</param>
        /// <returns>Either an organization or a contact</returns>
        public async Task<ModelBase> GetWorkLogOrganizationOrContact(Guid workLogClientId, CancellationToken token)
        {
            ModelBase orgOrContact = null;
            
            var sql = $@"SELECT * 
                         FROM DailyLogWork
                         WHERE ClientId == ?";

            var results = await Query<DailyLogWork>(sql, token, workLogClientId).ConfigureAwait(false);
            var result = results?.FirstOrDefault();

            // An organization takes priority; a contact is looked up only when OrganizationId is
            // null.
            if (result?.OrganizationId != null)
            {
                orgOrContact = await OrganizationRepository.Read(result.OrganizationId.Value, token).ConfigureAwait(false);
            }
            else if (result?.GlobalUserId != null)
            {
                var contact = await ContactRepository.Read(result.GlobalUserId.Value, token).ConfigureAwait(false);
                if (contact != null)
                {
                    // The contact's organization name is filled in so the caller can show both. If
                    // the organization row is missing, the name stays null.
                    var org = await OrganizationRepository.Read(contact.OrganizationId, token).ConfigureAwait(false);
                    contact.OrganizationName = org?.OrganizationName;
                    orgOrContact = contact;
                }
            }

            // Null when the work log is missing, has neither id set, or its contact row is
            // missing.
            return orgOrContact;
        }

        public async Task UpdateFailedToSend(Guid workLogClientId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                // A ClientId that is not found leaves the database unchanged without raising an
                // error.
                var record = trans.Find<DailyLogWork>(r => r.ClientId.Equals(workLogClientId));

                if (record != null)
                {
                    record.MarkAsFailedSend();
                    trans.Update(record);
                }

            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Replaces an existing DailyLogWork row in the database with data returned from the server
        /// </summary>
        /// <param name="workLog">DailyLogWork returned from server</param>
        /// <param name="token">Cancellation token</param>
        public async Task UpdateFromServer(DailyLogWork workLog, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var record = trans.Find<DailyLogWork>(r => r.ClientId.Equals(workLog.ClientId));

                if (record == null) return;

                // When the server confirms a row that was deleted locally in the meantime, the
                // local delete wins and the row is removed instead of updated.
                if (record.IsPendingDelete)
                {
                    trans.Delete(record);
                }
                else
                {
                    // The existing record is updated in place, so the server data is applied
                    // through Copy to the row already stored.
                    record.Copy(workLog);
                    record.MarkAsSent();
                    trans.Update(record);
                }

            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Converts from a list of JoinedDailyLogWork to a list of DailyLogWork
        /// </summary>
        /// <param name="joinedWorkLogs">List of JoinedDailyLogWork</param>
        /// <returns>List of DailyLogWork</returns>
        private List<DailyLogWork> ConvertJoinedWorkLogsToWorkLogs(List<JoinedDailyLogWork> joinedWorkLogs)
        {
            return joinedWorkLogs.Select(x =>
            {
                var workLog = new DailyLogWork();
                workLog.Copy(x);
                workLog.LastUpdatedBy = x.LastUpdatedByName;

                // The organization name wins over the contact name, matching the priority in
                // GetWorkLogOrganizationOrContact.
                workLog.OrgOrContactName = x.OrgName ?? x.ContactName;

                return workLog;
            }).ToList();
        }

        protected override Expression<Func<DailyLogWork, bool>> FindQuery(DailyLogWork item)
        {
            // && binds tighter than ||: matches on a non-zero Id, or on ClientId. An unsynced row
            // (Id 0) is therefore found only by ClientId.
            return w => w.Id != 0 && w.Id == item.Id || w.ClientId == item.ClientId;
        }

        protected override Expression<Func<DailyLogWork, bool>> FindQueryById(Guid clientId)
        {
            return d => d.ClientId == clientId;
        }
    }
}
