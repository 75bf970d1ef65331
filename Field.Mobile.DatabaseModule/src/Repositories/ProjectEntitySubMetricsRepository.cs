/*
 * Reads ProjectEntitySubMetrics rows by project, or by project and WorkItemEntityType. Stored rows
 * are found by ClientId for the base repository's generic operations.
 */
using Field.DTOs.Enums;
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
    public class ProjectEntitySubMetricsRepository : BaseRepository<ProjectEntitySubMetrics, Guid>,
        IProjectEntitySubMetricsRepository,
        IRepository<ProjectEntitySubMetrics>
    {
        public async Task<List<ProjectEntitySubMetrics>> ReadSubMetricsForProject(int projectId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM ProjectEntitySubMetrics
                         WHERE ProjectId == ?";

            var results = await Query<ProjectEntitySubMetrics>(sql, token, projectId).ConfigureAwait(false);

            // Returned as Query gives it, without a null fallback.
            return results;
        }

        public async Task<List<ProjectEntitySubMetrics>> ReadSubMetricsForEntity(int projectId, WorkItemEntityType entityType, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM ProjectEntitySubMetrics
                         WHERE ProjectId == ? AND EntityType == ?";

            // The arguments bind to the placeholders in order: projectId to ProjectId, then
            // entityType to EntityType. Only rows matching both are returned.
            var results = await Query<ProjectEntitySubMetrics>(sql, token, projectId, entityType).ConfigureAwait(false);

            return results;
        }

        protected override Expression<Func<ProjectEntitySubMetrics, bool>> FindQuery(ProjectEntitySubMetrics item)
        {
            // FindQuery and FindQueryById both reduce to ClientId equality, so an item is found by
            // its client id alone.
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<ProjectEntitySubMetrics, bool>> FindQueryById(Guid id)
        {
            return (x => x.ClientId == id);
        }
    }
}
