using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.DailyLogModule.Services.Interfaces
{
    /// <summary>
    /// Service for weather capturing and weather observations
    /// </summary>
    public interface IDailyLogWeatherService : IDailyLogChildService<DailyLogWeather>
    {
        /// <summary>
        /// Gets the captured weather for the daily log
        /// </summary>
        Task<List<DailyLogCapturedWeather>> GetCapturedWeatherForDailyLog(Guid dailyLogClientId, long dailyLogId, CancellationToken ct);
        
        /// <summary>
        /// Gets the weather capture settings for the daily log
        /// </summary>
        Task<DailyLogCapturedWeatherSettings> GetWeatherCaptureSettingsForDailyLog(Guid dailyLogClientId, long dailyLogId, CancellationToken ct);

        /// <summary>
        /// Gets the weather capture times for the daily log
        /// </summary>  
        Task<List<WeatherCaptureTime>> GetWeatherCaptureTimesForDailyLog(Guid dailyLogClientId, long dailyLogId, CancellationToken ct);

        /// <summary>
        /// Gets the captured weather summary for the daily log
        /// </summary>
        Task<DailyLogCapturedWeatherSummary> GetCapturedWeatherSummaryForDailyLog(Guid dailyLogClientId, long dailyLogId, CancellationToken ct);
    }
}
