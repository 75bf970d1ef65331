/*
 * Declares reads of captured weather entries for a daily log id and a merge of a remote list for
 * that log, which returns a MergeResult.
 */
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IDailyLogCapturedWeatherRepository : IRepository<DailyLogCapturedWeather>
    {
        Task<MergeResult<DailyLogCapturedWeather>> MergeCapturedWeatherForDailyLog(long dailyLogId, List<DailyLogCapturedWeather> remoteList, CancellationToken token);

        Task<List<DailyLogCapturedWeather>> ReadCapturedWeatherForDailyLog(long dailyLogId, CancellationToken token);
    }
}
