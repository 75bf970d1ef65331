/*
 * Reads WeatherCaptureTime rows for one project by joining them to DailyLogWeatherCaptureSettings
 * through CapturedWeatherSettingsId. Only the capture-time columns are returned, and a null query
 * result becomes an empty list. Identity lookups use the long Id.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class WeatherCaptureTimeRepository : BaseRepository<WeatherCaptureTime, long>, IWeatherCaptureTimeRepository
    {
        public async Task<List<WeatherCaptureTime>> ReadCaptureTimesForProject(long projectId, CancellationToken token)
        {
            var sql = @"SELECT wct.*
                         FROM WeatherCaptureTime wct
                         INNER JOIN DailyLogWeatherCaptureSettings cs
                            ON wct.CapturedWeatherSettingsId == cs.Id
                         WHERE ProjectId == ?";

            // The ?? applies to the awaited result, so a null from Query becomes an empty list.
            return await Query<WeatherCaptureTime>(sql, token, projectId) ?? new List<WeatherCaptureTime>();
        }

        protected override Expression<Func<WeatherCaptureTime, bool>> FindQuery(WeatherCaptureTime item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<WeatherCaptureTime, bool>> FindQueryById(long id)
        {
            return wt => wt.Id == id;
        }
    }
}
