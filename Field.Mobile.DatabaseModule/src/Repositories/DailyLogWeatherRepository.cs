/*
 * Keeps daily log weather entries in the local SQLite database, keyed by a Guid ClientId. Reads
 * find a log's entries by its server Id, or by its ClientId when that Id is 0, and can join
 * Contact to fill LastUpdatedBy, copying each joined row into a plain DailyLogWeather. Entries
 * deleted locally stay as rows flagged IsPendingDelete: normal reads hide them, the pending-send
 * list includes them, merging skips server copies of them, and a server reply for one removes the
 * row instead of updating it.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class DailyLogWeatherRepository : BaseRepository<DailyLogWeather, Guid>, IDailyLogWeatherRepository
    {
        /// <summary>
        /// Row shape for joined queries, holding the contact name and send error columns that a
        /// plain weather row lacks.
        /// </summary>
        internal class JoinedDailyLogWeather : DailyLogWeather
        {
            public string LastUpdatedByName { get; set; }
            public string SendError { get; set; }
        }
        public async Task<List<DailyLogWeather>> GetAllRecordsPendingSend(CancellationToken token)
        {
            // Rows flagged for deletion are returned alongside unsent edits.
            const string sql = @"SELECT * 
                         FROM DailyLogWeather
                         WHERE IsPendingSend == 1 OR IsPendingDelete == 1";
            var results = await Query<DailyLogWeather>(sql, token).ConfigureAwait(false);
            return results ?? new List<DailyLogWeather>();
        }
        public async Task<List<DailyLogWeather>> GetAllRecordsWithSendError(CancellationToken token)
        {
            var results = await this.ReadAllRecordsWithSendError<JoinedDailyLogWeather>(nameof(DailyLogWeather), token).ConfigureAwait(false);
            if (results == null || !results.Any())
                return new List<DailyLogWeather>();

            // SendErrorText is set on the joined row before conversion, so the text reaches the
            // result only through Copy.
            foreach (var joinedWeather in results)
            {
                joinedWeather.SendErrorText = joinedWeather.SendError;
            }

            return ConvertJoinedWeatherToWeather(results);
        }
        public async Task<List<DailyLogWeather>> GetAllRecordsWithoutADailyLogId(CancellationToken token)
        {
            const string sql = @"SELECT *
                         FROM DailyLogWeather 
                         WHERE DailyLogId == 0 ";
            var results = await Query<DailyLogWeather>(sql, token).ConfigureAwait(false);
            return results ?? new List<DailyLogWeather>();
        }
        public async Task<List<DailyLogWeather>> ReadChildLogsForDailyLog(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false)
        {
            // A parent ItemId of 0 switches the filter to DailyLogClientId, bound to ItemClientId;
            // an ItemId of 42 gives WHERE DailyLogId == 42 instead.
            var hasNeverSynced = dailyLogIdentifier.ItemId == 0;
            string sql = $@"SELECT *
                         FROM DailyLogWeather";

            sql += hasNeverSynced ? " WHERE DailyLogClientId == ?" : " WHERE DailyLogId == ?";
            // The pending-delete filter is appended with AND, so it must come after the parent
            // condition has been added.
            if (!includePendingDelete) { sql += " AND IsPendingDelete == 0"; }

            object id;
            if (hasNeverSynced)
                id = dailyLogIdentifier.ItemClientId;
            else
                id = dailyLogIdentifier.ItemId;

            var results = await Query<DailyLogWeather>(sql, token, id).ConfigureAwait(false) ?? new List<DailyLogWeather>();
            return results;
        }
        public async Task<List<DailyLogWeather>> ReadWeatherForDailyLogWithUpdateInfo(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false)
        {
            var hasNeverSynced = dailyLogIdentifier.ItemId == 0;
            // The LEFT JOIN keeps weather rows that have no matching contact; for those rows
            // LastUpdatedByName is null.
            string sql = $@"SELECT w.*, c.Name LastUpdatedByName
                         FROM DailyLogWeather w
                         LEFT JOIN Contact c ON w.UpdatedById = c.GlobalUserId";

            sql += hasNeverSynced ? " WHERE w.DailyLogClientId == ?" : " WHERE w.DailyLogId == ?";
            if (!includePendingDelete) { sql += " AND IsPendingDelete == 0"; }

            object id;
            if (hasNeverSynced)
                id = dailyLogIdentifier.ItemClientId;
            else
                id = dailyLogIdentifier.ItemId;

            var results = await Query<JoinedDailyLogWeather>(sql, token, id).ConfigureAwait(false) ?? new List<JoinedDailyLogWeather>();

            return ConvertJoinedWeatherToWeather(results);
        }

        public async Task<DailyLogWeather> ReadChildLogByClientId(Guid weatherClientId, CancellationToken token)
        {
            const string sql = @"SELECT w.*, c.Name LastUpdatedByName
                         FROM DailyLogWeather w
                         LEFT JOIN Contact c ON w.UpdatedById = c.GlobalUserId
                         WHERE w.ClientId == ? AND IsPendingDelete == 0";
            var results = await Query<JoinedDailyLogWeather>(sql, token, weatherClientId).ConfigureAwait(false) ?? new List<JoinedDailyLogWeather>();
            return ConvertJoinedWeatherToWeather(results).FirstOrDefault();
        }

        public async Task<MergeResult<DailyLogWeather>> MergeWeatherForDailyLog(ProjectItemIdentifier dailyLogProjectItemIdentifier, List<DailyLogWeather> remoteList, CancellationToken token)
        {
            // Local rows are read with pending deletes included, so a server entry whose ClientId
            // matches one deleted here is dropped rather than merged back in.
            var localWeather = await ReadChildLogsForDailyLog(dailyLogProjectItemIdentifier, token, true).ConfigureAwait(false);
            var filteredRemoteList = remoteList.Where(x => !localWeather.Any(y => y.ClientId == x.ClientId && y.IsPendingDelete)).ToList();
            return await this.Merge(localWeather, filteredRemoteList, token).ConfigureAwait(false);
        }

        public async Task UpdateFailedToSend(Guid weatherClientId, CancellationToken token)
        {
            await this.RunInTransaction(trans =>
            {
                var localRecord = trans.Find<DailyLogWeather>(record => record.ClientId.Equals(weatherClientId));
                if (localRecord != null)
                {
                    localRecord.MarkAsFailedSend();
                    trans.Update(localRecord);
                }
            }, token).ConfigureAwait(false);
        }

        public async Task UpdateFromServer(DailyLogWeather weather, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var localRecord = trans.Find<DailyLogWeather>(record => record.ClientId.Equals(weather.ClientId));
                // A server reply for an unknown ClientId is ignored.
                if (localRecord == null) return;

                // A locally deleted entry is removed for good once the server replies; otherwise
                // the server values are copied onto the local row, which is marked as sent.
                if (localRecord.IsPendingDelete)
                {
                    trans.Delete(localRecord);
                }
                else
                {
                    localRecord.Copy(weather);
                    localRecord.MarkAsSent();
                    trans.Update(localRecord);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds a new DailyLogWeather for each joined row and sets LastUpdatedBy from the joined
        /// contact name.
        /// </summary>
        private List<DailyLogWeather> ConvertJoinedWeatherToWeather(List<JoinedDailyLogWeather> joinedWeather)
        {
            return joinedWeather.Select(x =>
            {
                var weather = new DailyLogWeather();
                weather.Copy(x);
                weather.LastUpdatedBy = x.LastUpdatedByName;
                return weather;
            }).ToList();
        }

        protected override Expression<Func<DailyLogWeather, bool>> FindQuery(DailyLogWeather item)
        {
            // An Id of 0 never matches by Id, so such entries are found by ClientId.
            return w => (w.Id != 0 && w.Id == item.Id) || w.ClientId == item.ClientId;
        }
        /// <summary>
        /// The Guid key is the ClientId, so a lookup by id matches ClientId, not Id.
        /// </summary>
        protected override Expression<Func<DailyLogWeather, bool>> FindQueryById(Guid clientId)
        {
            return w => w.ClientId == clientId;
        }
    }
}
