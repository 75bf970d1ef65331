/*
 * Pulls the activity history of one project item from the server and merges it into local storage.
 * Pull gets its endpoint from GetRequestUri and fetches a list of activity log DTOs. It then
 * merges three things in turn against what the repositories hold for the item's id: the change
 * logs nested in each DTO, the properties nested in each DTO, and the activity logs themselves.
 * The item's entity type decides which local log types the final merge reads. A success event
 * carrying the identifier is published only when the pull reaches its end.
 */
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.Common.Sync.Processors
{
	/// <summary>
	/// The repositories are filled by Unity property injection through the Dependency attribute,
	/// not by a constructor.
	/// </summary>
	public class ActivityLogSyncProcessor : BaseSyncProcessor<IActivityLogRepository, ActivityLog>, Interfaces.IActivityLogSyncProcessor
    {
		[Dependency]
		public IActivityLogRepository ActivityLogRepository { get; set; }

		[Dependency]
		public IChangeLogRepository ChangeLogRepository { get; set; }

		[Dependency]
		public IActivityLogPropertyRepository ActivityLogPropertyRepository { get; set; }

		/// <summary>
		/// Returns without doing anything when the identifier is not a non-empty
		/// ProjectItemIdentifier. Both the null endpoint from GetRequestUri and the type check
		/// guard this, and the cast inside the condition assigns projectItem only once the earlier
		/// checks have passed.
		/// </summary>
		public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
			ProjectItemIdentifier projectItem;
			var requestUri = GetRequestUri(identifier);
			if (requestUri == null || !(identifier is ProjectItemIdentifier) || (projectItem = (ProjectItemIdentifier)identifier).Equals(ProjectItemIdentifier.Empty))
			{
				Logger.Log($"[PULL] - ActivityLogSyncProcessor.Pull]: identifier is null, cannot pull documents activity log");
				return;
			}
			var apiLogTimer = Logger.LogTimer($"[{nameof(ActivityLogSyncProcessor)} : {nameof(Pull)}] - [API : {projectItem}]");
			// The label joins the entity type's name with " Activity Logs", so a Document pull is
			// labelled "Document Activity Logs". The delay setting and userRequested are passed to
			// the fetch helper unchanged.
			var response = await TryFetchRemoteEntities<List<ActivityLogDto>>(requestUri,
				$"{projectItem.ItemEntityType.ToString()} Activity Logs", AppSettingService.SyncDelay.DocumentSyncDelaySeconds, token,
				userRequested);

			var responseEntities = response.Result;
			apiLogTimer.Log();
			// A null result means the fetch failed, so no local data is touched and no success
			// event is sent.
			if (responseEntities == null)
			{
				Logger.Log("[ACTIVITYLOGS.PULL] Activity Logs sync failed");
				return;
			}

			// Nested change logs are merged before the activity logs, against the local change
			// logs for the same item id. The merge is skipped when no DTO carries any.
			var changeLogs = this.ExtractChangeLogs(responseEntities);
			if(!changeLogs.IsNullOrEmpty())
			{
				var localLogsTimer = Logger.LogTimer($"[{nameof(ActivityLogSyncProcessor)} : ReadChangeLogs] - [DB : {projectItem.ItemId}]");
				var localLogs = await ChangeLogRepository.ReadChangeLogs(projectItem.ItemId, token);
				localLogsTimer.Log();
				var mergeLogsTimer = Logger.LogTimer($"[{nameof(ActivityLogSyncProcessor)} : SimpleMerge] - [DB : {projectItem.ItemId}]");
				var mergeMessage = await ChangeLogRepository.SimpleMerge(localLogs, changeLogs, token);
				mergeLogsTimer.Log();
				Logger.Log(mergeMessage);
			}

			var properties = this.ExtractProperties(responseEntities);
			// Properties follow the same pattern: they are merged only when at least one DTO has
			// some.
			if (properties.Any())
			{
				var localProperties = await this.ActivityLogPropertyRepository.ReadEntityActivityLogProperties(projectItem.ItemId, token).ConfigureAwait(false);
				var mergeMessage = await this.ActivityLogPropertyRepository.SimpleMerge(localProperties, properties, token);
				Logger.Log(mergeMessage);
			}

			List<WorkItemEntityType> workItemtypes = new List<WorkItemEntityType>();

			// These types limit which local logs are read and compared with the server list. For
			// example, a Document pull also covers its DocumentVersion logs.
			switch (projectItem.ItemEntityType)
			{
				case WorkItemEntityType.Document:
					workItemtypes.Add(WorkItemEntityType.Document);
					workItemtypes.Add(WorkItemEntityType.DocumentVersion);
					break;
				case WorkItemEntityType.Folder:
					workItemtypes.Add(WorkItemEntityType.Folder);
					workItemtypes.Add(WorkItemEntityType.ChildFolder);
					break;
				case WorkItemEntityType.Rfi:
				case WorkItemEntityType.Submittal:
				case WorkItemEntityType.Issue:
				case WorkItemEntityType.DailyLog:
				case WorkItemEntityType.ProjectForm:
				case WorkItemEntityType.PCO:
					workItemtypes.Add(projectItem.ItemEntityType);
					break;
				default:
					Logger.Log($"[{GetType()}.{nameof(Pull)}]: Failed to merge ${projectItem.ItemEntityType.ToString()} Activity Logs, {nameof(projectItem.ItemEntityType)} is invalid type.");
					return;
			}

			// The local read is filtered by item id and by the types chosen above, so the merge
			// only compares logs within the pulled item's scope.
			var readLocalLogsTimer = Logger.LogTimer($"[{nameof(ActivityLogSyncProcessor)} : ReadActivityLogs] - [DB : {projectItem.ItemId}]");
			var localActivityLogs = await ActivityLogRepository.ReadActivityLogs(projectItem.ItemId, workItemtypes, token);
			readLocalLogsTimer.Log();

			var readActivityLogsTimer = Logger.LogTimer($"[{nameof(ActivityLogSyncProcessor)} : MapFromDTO] - [Results : {projectItem.ItemId}]");

			var retreivedActivityLogs = responseEntities.Select(i => ActivityLog.MapFromDto(i)).ToList();

			readActivityLogsTimer.Log();

			// SimpleMerge takes the local and server lists and returns a message, which is only
			// logged here.
			var mergeResultMessage = await ActivityLogRepository.SimpleMerge(localActivityLogs, retreivedActivityLogs, token);

			Logger.Log(mergeResultMessage);

			EventAggregator.GetEvent<global::Common.Events.ActivityLogSyncSuccessfulEvent>().Publish(projectItem);
		}

		/// <summary>
		/// Returns null for anything that is not a non-empty ProjectItemIdentifier, and Pull then
		/// stops. Otherwise the item's endpoint is built with the "activityLogs" segment.
		/// </summary>
		protected override string GetRequestUri(object identifier)
		{
			if (!(identifier is ProjectItemIdentifier projectItem) || projectItem.Equals(ProjectItemIdentifier.Empty))
			{
				return null;
			}

			return RequestUriBuilder.BuildEndpoint(projectItem, "activityLogs");
		}

		/// <summary>
		/// Flattens the change logs of every DTO into one list of models. DTOs with an empty
		/// collection add nothing, so DTOs holding 2 and 0 change logs give a list of 2.
		/// </summary>
		private List<ChangeLog> ExtractChangeLogs(List<ActivityLogDto> results)
		{
			return results.Where(x => x.ChangeLogs.Any())?.SelectMany(c => c.ChangeLogs)
				?.Select(c => ChangeLog.MapFromDto(c))
				?.ToList() ?? new List<ChangeLog>();
		}

		/// <summary>
		/// Same flattening as ExtractChangeLogs, applied to each DTO's Properties.
		/// </summary>
		private List<ActivityLogProperty> ExtractProperties(List<ActivityLogDto> results)
		{
			return results.Where(x => x.Properties.Any())?.SelectMany(p => p.Properties)
				?.Select(p => ActivityLogProperty.MapFromDto(p))
				?.ToList() ?? new List<ActivityLogProperty>();
		}
	}
}
