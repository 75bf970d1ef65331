/*
 * Repository contract for ProjectEntitySubMetrics records, readable for a whole project or
 * narrowed to one WorkItemEntityType.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;

namespace Field.Mobile.Common.Repositories
{
    public interface IProjectEntitySubMetricsRepository : IRepository<ProjectEntitySubMetrics>
    {
        Task<List<ProjectEntitySubMetrics>> ReadSubMetricsForProject(int projectId, CancellationToken token);

        /// <summary>
        /// Adds the entity type filter to the project-wide read.
        /// </summary>
        Task<List<ProjectEntitySubMetrics>> ReadSubMetricsForEntity(int projectId, WorkItemEntityType entityType, CancellationToken token);
    }
}
