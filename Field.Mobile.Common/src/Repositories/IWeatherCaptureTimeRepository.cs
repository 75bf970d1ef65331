/*
 * Declares storage for weather capture times, listed per project id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
namespace Field.Mobile.Common.Repositories
{
    public interface IWeatherCaptureTimeRepository : IRepository<WeatherCaptureTime>
    {
        Task<List<WeatherCaptureTime>> ReadCaptureTimesForProject(long projectId, CancellationToken token);
    }
}
