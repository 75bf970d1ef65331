/*
 * Reads the ProjectEntityMetrics rows of a project and finds stored rows by ClientId for the base
 * repository's generic operations.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class ProjectEntityMetricsRepository : BaseRepository<ProjectEntityMetrics, Guid>,
        IProjectEntityMetricsRepository,
        IRepository<ProjectEntityMetrics>
    {
        public async Task<List<ProjectEntityMetrics>> ReadMetricsForProject(int projectId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM ProjectEntityMetrics
                         WHERE ProjectId == ?";

            var results = await Query<ProjectEntityMetrics>(sql, token, projectId).ConfigureAwait(false);

            // The Query result is returned as it is, without the null-to-empty fallback that other
            // reads here apply.
            return results;
        }

        protected override Expression<Func<ProjectEntityMetrics, bool>> FindQuery(ProjectEntityMetrics item)
        {
            // Items are found by ClientId, the same key that FindQueryById uses.
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<ProjectEntityMetrics, bool>> FindQueryById(Guid id)
        {
            return (x => x.ClientId == id);
        }
    }
}
