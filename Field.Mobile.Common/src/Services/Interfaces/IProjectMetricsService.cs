/*
 * Declares project metric queries: a ProjectEntityMetrics list for a project, one entry for a
 * project and WorkItemEntityType, and ProjectEntitySubMetrics for that same pair.
 */
using Field.DTOs.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IProjectMetricsService
	{
		Task<List<ProjectEntityMetrics>> GetProjectMetricsForProject(int projectId, CancellationToken token = default);
		Task<ProjectEntityMetrics> GetProjectMetricsForProjectAndEntity(int projectId, WorkItemEntityType entityType, CancellationToken token = default);
		Task<List<ProjectEntitySubMetrics>> GetSubMetricsForProjectAndEntity(int projectId, WorkItemEntityType entityType, CancellationToken token = default);
	}
}
