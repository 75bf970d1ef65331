/*
 * Declares a read of the single captured weather summary for a daily log id and a merge of one
 * remote summary, returning a MergeResult.
 */
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IDailyLogCapturedWeatherSummaryRepository : IRepository<DailyLogCapturedWeatherSummary>
    {
        Task<MergeResult<DailyLogCapturedWeatherSummary>> MergeCapturedWeatherSummaryForDailyLog(long dailyLogId, DailyLogCapturedWeatherSummary remoteSummary, CancellationToken token);

        Task<DailyLogCapturedWeatherSummary> ReadCapturedWeatherSummaryForDailyLog(long dailyLogId, CancellationToken token);
    }
}
