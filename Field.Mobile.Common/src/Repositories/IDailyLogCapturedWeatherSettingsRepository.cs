/*
 * Extends the generic repository with one async read of captured weather settings for a project
 * id.
 */
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IDailyLogCapturedWeatherSettingsRepository : IRepository<DailyLogCapturedWeatherSettings>
    {
        Task<DailyLogCapturedWeatherSettings> ReadCapturedWeatherSettingsForProject(long projectId, CancellationToken token);
    }
}
