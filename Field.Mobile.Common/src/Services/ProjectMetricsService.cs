/*
 * Reads project metrics and sub-metrics for a project from the local repositories. Each method
 * links the caller's token with the service's own Token, so cancelling either one stops the read.
 * Cancellation is swallowed and turned into an empty list or null instead of an exception.
 */
using System;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading;
using System.Collections.Generic;
using Field.Models;
using Unity;
using System.Threading.Tasks;
using System.Linq;
using Field.DTOs.Enums;

namespace Field.Mobile.Common.Services
{
    public class ProjectMetricsService : BaseService, IProjectMetricsService
    {
        [Dependency]
        public IProjectEntityMetricsRepository ProjectMetricsRepository { get; set; }
        [Dependency]
        public IProjectEntitySubMetricsRepository SubMetricsRepository { get; set; }

        /// <summary>
        /// Gets the project metrics for the given project Id.
        /// </summary>
        /// <returns>The project metrics for project.</returns>
        /// <param name="projectId">Project identifier.</param>
        /// <param name="token">Token.</param>
        public async Task<List<ProjectEntityMetrics>> GetProjectMetricsForProject(int projectId, CancellationToken token = default(CancellationToken))
        {
            // The linked source is disposed only when the method exits, after the awaited read has
            // finished.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                return await ProjectMetricsRepository.ReadMetricsForProject(projectId, linkedCts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // On cancellation the caller gets an empty list, so it can iterate the result
                // without a null check.
                return new List<ProjectEntityMetrics>();
            }
        }

        /// <summary>
        /// Gets the project metrics for the given project id and entity type.
        /// </summary>
        /// <returns>The project metrics for project and entity.</returns>
        /// <param name="projectId">Project identifier.</param>
        /// <param name="entityType">Entity type.</param>
        /// <param name="token">Token.</param>
        public async Task<ProjectEntityMetrics> GetProjectMetricsForProjectAndEntity(int projectId, WorkItemEntityType entityType, CancellationToken token = default(CancellationToken))
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                var allMetrics = await ProjectMetricsRepository.ReadMetricsForProject(projectId, linkedCts.Token).ConfigureAwait(false);
                // Null is returned both when no metrics row has this entity type and when the read
                // is cancelled, so callers cannot tell the two apart. If several rows share the
                // type, only the first is used.
                return allMetrics.FirstOrDefault(x => x.EntityType == entityType);
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }

        public async Task<List<ProjectEntitySubMetrics>> GetSubMetricsForProjectAndEntity(int projectId, WorkItemEntityType entityType, CancellationToken token = default(CancellationToken))
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                // The repository filters by project and entity type itself, and its list is
                // returned as is.
                var subMetrics = await SubMetricsRepository.ReadSubMetricsForEntity(projectId, entityType, linkedCts.Token).ConfigureAwait(false);
                return subMetrics;
            }
            catch (OperationCanceledException)
            {
                // As with the metrics list, cancellation gives an empty list rather than null.
                return new List<ProjectEntitySubMetrics>();
            }
        }
    }
}
