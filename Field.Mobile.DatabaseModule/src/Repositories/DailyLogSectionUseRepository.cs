/*
 * Reads and locates daily log section-use rows. GetSectionUse joins project settings to their
 * section uses and returns the first row for a project and configuration type, or null. Lookups by
 * item and by id both match on Id.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class DailyLogSectionUseRepository : BaseRepository<DailyLogSectionUse, long>, IDailyLogSectionUseRepository
    {
        public async Task<DailyLogSectionUse> GetSectionUse(int projectId, int configurationType, CancellationToken token)
        {
            const string sql = @"SELECT s.*
                      FROM DailyLogProjectSettings p 
                      LEFT JOIN DailyLogSectionUse s 
                      ON s.ProjectSettingId == p.Id
                      WHERE p.ProjectId == ? AND s.DailyLogConfigurationTypeId == ?";

            var results = await Query<DailyLogSectionUse>(sql, token, projectId, configurationType).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }

        protected override Expression<Func<DailyLogSectionUse, bool>> FindQuery(DailyLogSectionUse item)
        {
            // Items are matched by Id only, with no ClientId fallback.
            return FindQueryById(item.Id);
        }
        protected override Expression<Func<DailyLogSectionUse, bool>> FindQueryById(long id)
        {
            return ps => ps.Id == id;
        }
    }
}
