/*
 * Repository contract for ProjectEntityMetrics records that adds one read returning the metrics
 * list for an integer project id.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IProjectEntityMetricsRepository : IRepository<ProjectEntityMetrics>
    {
        Task<List<ProjectEntityMetrics>> ReadMetricsForProject(int projectId, CancellationToken token);
    }
}
