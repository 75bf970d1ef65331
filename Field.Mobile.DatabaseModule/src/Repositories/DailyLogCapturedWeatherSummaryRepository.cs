/*
 * Reads and merges the single captured weather summary stored for a daily log in the local SQLite
 * table. MergeCapturedWeatherSummaryForDailyLog reads the local row through
 * ReadCapturedWeatherSummaryForDailyLog, wraps it and the remote summary in lists, and passes both
 * to the base Merge.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Extensions;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class DailyLogCapturedWeatherSummaryRepository : BaseRepository<DailyLogCapturedWeatherSummary, string>, IDailyLogCapturedWeatherSummaryRepository
    {
        public async Task<MergeResult<DailyLogCapturedWeatherSummary>> MergeCapturedWeatherSummaryForDailyLog(long dailyLogId, DailyLogCapturedWeatherSummary remoteSummary, CancellationToken token)
        {
            var localWeather = await ReadCapturedWeatherSummaryForDailyLog(dailyLogId, token).ConfigureAwait(false);
            // With no local row the local list is empty, so the remote summary is the only entry
            // given to Merge; otherwise each side holds one item.
            var localList = localWeather == null
                ? new List<DailyLogCapturedWeatherSummary>()
                : new List<DailyLogCapturedWeatherSummary> { localWeather };

            var result = await this.Merge(localList, new List<DailyLogCapturedWeatherSummary> { remoteSummary }, token).ConfigureAwait(false);

            return result;
        }

        public async Task<DailyLogCapturedWeatherSummary> ReadCapturedWeatherSummaryForDailyLog(long dailyLogId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM DailyLogCapturedWeatherSummary
                         WHERE DailyLogId == ?";

            var results = await Query<DailyLogCapturedWeatherSummary>(sql, token, dailyLogId).ConfigureAwait(false);

            // Only the first row is returned, and null when the daily log has no summary or the
            // query yields null.
            return results?.FirstOrDefault();
        }

        protected override Expression<Func<DailyLogCapturedWeatherSummary, bool>> FindQuery(DailyLogCapturedWeatherSummary item)
        {
            // Matches on both Id and DailyLogId, while FindQueryById matches on Id alone.
            return (cw => cw.Id == item.Id && cw.DailyLogId == item.DailyLogId);
        }

        protected override Expression<Func<DailyLogCapturedWeatherSummary, bool>> FindQueryById(string id)
        {
            return cw => cw.Id == id;
        }
    }
}
