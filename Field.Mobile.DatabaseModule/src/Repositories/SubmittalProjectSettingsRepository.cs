/*
 * Reads a project's submittal settings row from the local database and gives the base repository
 * an Id-only match for its own lookups.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Linq.Expressions;
using System.Linq;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class SubmittalProjectSettingsRepository : BaseRepository<SubmittalProjectSettings, int>, ISubmittalProjectSettingsRepository
    {
        /// <summary>
        /// Finds the SubmittalProjectSettings for a Project
        /// </summary>
        /// <param name="projectId">Project Id</param>
        public async Task<SubmittalProjectSettings> ReadSubmittalProjectSettingsForProject(int projectId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM SubmittalProjectSettings
                         WHERE ProjectId == ?";
            var settings = await Query<SubmittalProjectSettings>(sql, token, projectId).ConfigureAwait(false);
            // Only the first matching row is returned, so any further rows for the same project
            // are ignored; no row, or a null result list, gives null.
            return settings?.FirstOrDefault();
        }
        
        protected override Expression<System.Func<SubmittalProjectSettings, bool>> FindQuery(SubmittalProjectSettings item)
        {
            return FindQueryById(item.Id);
        }

        /// <summary>
        /// The key is an int here, as set by the base class type argument, so the match compares
        /// int ids.
        /// </summary>
        protected override Expression<System.Func<SubmittalProjectSettings, bool>> FindQueryById(int id)
        {
            return ps => ps.Id == id;
        }
    }
}
