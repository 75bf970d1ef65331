/*
 * Stores weather readings captured for a daily log, keyed by a string Id and read by the log's
 * server DailyLogId. MergeCapturedWeatherForDailyLog loads the local readings for a log and passes
 * to the shared Merge only the remote readings whose ClientId is not stored locally yet.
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
    public class DailyLogCapturedWeatherRepository : BaseRepository<DailyLogCapturedWeather, string>, IDailyLogCapturedWeatherRepository
    {
        #region Queries

        public async Task<MergeResult<DailyLogCapturedWeather>> MergeCapturedWeatherForDailyLog(long dailyLogId, List<DailyLogCapturedWeather> remoteList, CancellationToken token)
        {
            var localWeather = await ReadCapturedWeatherForDailyLog(dailyLogId, token).ConfigureAwait(false);
            // For example, with local ClientIds A and B and remote ClientIds B and C, only C
            // reaches Merge, and the remote B is not applied over the local copy.
            var filteredRemoteList = remoteList.Where(x => !localWeather.Any(y => y.ClientId == x.ClientId)).ToList();
            return await this.Merge(localWeather, filteredRemoteList, token).ConfigureAwait(false);
        }

        public async Task<List<DailyLogCapturedWeather>> ReadCapturedWeatherForDailyLog(long dailyLogId, CancellationToken token)
        {
            string sql = @"SELECT *
                         FROM DailyLogCapturedWeather
                         WHERE DailyLogId == ?";

            // A null query result becomes an empty list, so the merge filter above can run without
            // a null check.
            var results = await Query<DailyLogCapturedWeather>(sql, token, dailyLogId).ConfigureAwait(false) ?? new List<DailyLogCapturedWeather>();

            return results;
        }

        #endregion
        #region Base Overrides

        protected override Expression<Func<DailyLogCapturedWeather, bool>> FindQuery(DailyLogCapturedWeather item)
        {
            // A reading matches only when both Id and DailyLogId agree, so the same Id under
            // another log counts as a different row.
            return cw => cw.Id == item.Id && cw.DailyLogId == item.DailyLogId;
        }

        protected override Expression<Func<DailyLogCapturedWeather, bool>> FindQueryById(string id)
        {
            return cw => cw.Id == id;
        }

        #endregion

    }
}
