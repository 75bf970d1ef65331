/*
 * Reads and locates ProjectSettings rows in the local store, keyed by a long Id. Settings are
 * looked up by project with a parameterized query, and the Id-based expressions let the base
 * repository find existing rows.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <inheritdoc />
    public class ProjectSettingsRepository : BaseRepository<ProjectSettings, long>, IProjectSettingsRepository
    {
        #region Overrides of BaseRepository<ProjectSettings,long>


        /// <inheritdoc />
        public async Task<ProjectSettings> ReadProjectSettingsByProjectId(int projectId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM ProjectSettings
                         WHERE ProjectId = ?";

            var results = await Query<ProjectSettings>(sql, token, projectId)
                .ConfigureAwait(false);

            // If several rows share the ProjectId, the first one is returned. The result is null
            // when there is none or the query yields null.
            return results?.FirstOrDefault();
        }

        /// <inheritdoc />
        protected override Expression<Func<ProjectSettings, bool>> FindQuery(ProjectSettings item)
        {
            return FindQueryById(item.Id);
        }

        /// <inheritdoc />
        protected override Expression<Func<ProjectSettings, bool>> FindQueryById(long id)
        {
            return x => x.Id == id;
        }
        #endregion
    }
}
