/*
 * Adds to the generic and daily log child repositories a merge of remote weather entries for a
 * daily log, returning a MergeResult, and a read of that log's weather.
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
    public interface IDailyLogWeatherRepository : IRepository<DailyLogWeather>, IDailyLogChildRepository<DailyLogWeather>
    {
        Task<MergeResult<DailyLogWeather>> MergeWeatherForDailyLog(ProjectItemIdentifier dailyLogIdentifier, List<DailyLogWeather> remoteList, CancellationToken token);

        /// <summary>
        /// includePendingDelete defaults to false.
        /// </summary>
        Task<List<DailyLogWeather>> ReadWeatherForDailyLogWithUpdateInfo(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false);
    }
}
