/*
 * Pulls one project's metrics from the remote service and replaces the locally stored metric and
 * sub-metric rows with them. Pull gets its endpoint from GetRequestUri and fetches a list of DTOs.
 * It reads the project's existing rows once, then for each returned item maps the metrics,
 * flattens their counts into sub-metric rows, swaps old rows for new and publishes a sync-success
 * event. Both methods cast the identifier to ProjectIdentifier.
 */
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.Common.Sync.Processors
{
	public class ProjectEntityMetricsSyncProcessor : BaseSyncProcessor<IProjectEntityMetricsRepository, ProjectEntityMetrics>, IProjectEntityMetricsSyncProcessor
	{
		/// <summary>
		/// Unity sets this by property injection, so it is only available after the container
		/// builds the processor.
		/// </summary>
		[Dependency]
		public IProjectEntitySubMetricsRepository SubMetricsRepository { get; set; }

		public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
		{
			var requestUri = GetRequestUri(identifier);

			var response = await TryFetchRemoteEntities<List<ProjectMetricsDto>>(requestUri, "Project Metrics",
				AppSettingService.SyncDelay.ProjectMetricsSyncDelaySeconds, token, userRequested).ConfigureAwait(false);

			// A null result leaves local data untouched and is only logged.
			var resultFromRemote = response.Result;

			if (resultFromRemote != null)
			{
				// Deletion is keyed on the requested project, not on the ProjectId carried by each
				// DTO, so every returned item clears the rows that project had before this pull.
				var projectIdentifier = (ProjectIdentifier)identifier;
				var currentMetrics =
					await Repository.ReadMetricsForProject(projectIdentifier.ProjectId, token).ConfigureAwait(false);
				var currentSubMetrics = await SubMetricsRepository.ReadSubMetricsForProject(projectIdentifier.ProjectId, token)
					.ConfigureAwait(false);

				foreach (var projectMetrics in resultFromRemote)
				{
					var entityMetrics = projectMetrics.Metrics
						.Select(ProjectEntityMetrics.MapFromDto)
						.ToList();

					foreach (var entityMetric in entityMetrics)
					{
						// Each metric row takes the flag from its enclosing item.
						entityMetric.ShowInCourtOnly = projectMetrics.ShowInCourtOnly;
					}

					var subMetrics = new List<ProjectEntitySubMetrics>();

					foreach (var entityMetricDto in projectMetrics.Metrics)
					{
						var entityType = entityMetricDto.EntityTypeId;
						var projectId = entityMetricDto.ProjectId;

						// Each count becomes one row tagged with its metric type, its parent's
						// ProjectId and its parent's EntityTypeId. For example, 2 state counts, 1
						// organization count and 0 impact counts give 3 rows.
						subMetrics.AddRange(entityMetricDto.NumByState.Select(x =>
							ProjectEntitySubMetrics.MapFromDto(x, projectId, ProjectMetricType.ByState, entityType)));
						subMetrics.AddRange(entityMetricDto.NumByOrganization.Select(x =>
							ProjectEntitySubMetrics.MapFromDto(x, projectId, ProjectMetricType.ByOrganization, entityType)));
						subMetrics.AddRange(entityMetricDto.NumByImpact.Select(x =>
							ProjectEntitySubMetrics.MapFromDto(x, projectId, ProjectMetricType.ByImpact, entityType)));
					}

					// Old rows are deleted before the new ones are created. They are read once before
					// the loop, so a second item's delete does not remove the first one's rows.
					await Repository.DeleteMany(currentMetrics, token).ConfigureAwait(false);
					await SubMetricsRepository.DeleteMany(currentSubMetrics, token).ConfigureAwait(false);

					await Repository.CreateAll(entityMetrics, token).ConfigureAwait(false);
					await SubMetricsRepository.CreateAll(subMetrics, token).ConfigureAwait(false);

					// This is published once per returned item. An empty list publishes nothing
					// and deletes nothing.
					EventAggregator.GetEvent<global::Common.Events.ProjectSyncSuccessfulEvent>().Publish(global::Common.Events.ProjectSyncKey.Metrics);
				}
			}
			else
			{
				Logger.Log("Not merging results from project metrics fetch since result was null");
			}
		}

		protected override string GetRequestUri(object identifier)
		{
			var i = (ProjectIdentifier)identifier;

			// The "metrics" segment is appended to the endpoint built from the project identifier.
			return RequestUriBuilder.BuildEndpoint(i, "metrics");
		}
	}
}
