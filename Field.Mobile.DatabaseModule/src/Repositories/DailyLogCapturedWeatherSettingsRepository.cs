/*
 * Reads the weather capture settings row for one project from the local store, and has the base
 * repository match settings rows by their long Id.
 */
using System;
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
    public class DailyLogCapturedWeatherSettingsRepository : BaseRepository<DailyLogCapturedWeatherSettings, long>, IDailyLogCapturedWeatherSettingsRepository
    {
        #region Queries

        public async Task<DailyLogCapturedWeatherSettings> ReadCapturedWeatherSettingsForProject(long projectId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM DailyLogWeatherCaptureSettings
                         WHERE ProjectId == ?";

            // SingleOrDefault returns null when the project has no row and throws when more than
            // one row matches, so each project is expected to have at most one settings row.
            return (await Query<DailyLogCapturedWeatherSettings>(sql, token, projectId))?.SingleOrDefault();
        }

        #endregion
        #region Base Overrides

        protected override Expression<Func<DailyLogCapturedWeatherSettings, bool>> FindQuery(DailyLogCapturedWeatherSettings item)
        {
            // Reuses the id lookup, so two settings objects with the same Id count as one row
            // whatever their other fields hold.
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<DailyLogCapturedWeatherSettings, bool>> FindQueryById(long id)
        {
            return ps => ps.Id == id;
        }

        #endregion
    }
}
