/*
 * Pushes locally changed related-record links to the server and keeps the local repository in step
 * with the outcome. A push first fills in missing server IDs from client IDs and drops records
 * still lacking either ID. It then posts pending sends grouped by entity type and entity ID, and
 * finally sends deletes one record at a time. Outcomes go back through RelatedRecordRepository and
 * are announced through EventAggregator events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.DTOs.Relations;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Unity;

namespace Field.Mobile.Common.Sync.Processors
{
	public class RelatedRecordSyncProcessor : GuardedSyncPusher<RelatedRecord>, IRelatedRecordSyncProcessor
	{
		/// <summary>
		/// Upper-cased once, giving the tag RELATEDRECORD.
		/// </summary>
		private readonly string _messageTag = "RelatedRecord".ToUpper();

		protected override string MessageTag => _messageTag;

		[Dependency]
		public IRelatedRecordService RelatedRecordService { get; set; }

		[Dependency]
		public IRelatedRecordRepository RelatedRecordRepository { get; set; }

		protected override async Task<PushResult> PushRecordCollection(List<RelatedRecord> dirtyRecords, CancellationToken token)
		{
			// The ID fill-in must run before the filter below, otherwise records whose IDs can now
			// be resolved would be skipped on this pass.
			await TryToUpdateRelatedRecordEntityIds(dirtyRecords, token).ConfigureAwait(false);
			var validRelatedRecords = dirtyRecords.Where(x => !String.IsNullOrWhiteSpace(x.EntityId) && !String.IsNullOrWhiteSpace(x.OtherEntityId))
				.ToList();

			if (!validRelatedRecords.Any())
			{
				return CreatePushResult(PushResultType.NotAttempted, "[RELATED RECORD.PUSH] No dirty records to push");
			}

			// A record flagged for both send and delete goes only to the delete path.
			var result = await PostRelatedRecords(validRelatedRecords.Where(x => x.IsPendingSend && !x.IsPendingDelete).ToList(), token)
				.ConfigureAwait(false);

			// Deletes run after posts and never affect the returned result; a server error just
			// leaves the record unchanged in the repository.
			await DeleteRelatedRecords(validRelatedRecords.Where(x => x.IsPendingDelete).ToList(), token).ConfigureAwait(false);

			// Post failures are recorded per record in the repository rather than returned, so
			// only the string from PostRelatedRecords picks Failed over Succeeded.
			return result != null ? CreatePushResult(PushResultType.Failed, FormatTaggedMessage("POST", $"Push failed")) : CreatePushResult(PushResultType.Succeeded, FormatTaggedMessage("POST", $"Push complete"));
		}

		/// <summary>
		/// For each record missing either server ID, asks the relatable entity for that type to map
		/// the stored client ID to a server ID. A type that fails to parse leaves the enum at its
		/// default. If any lookup yields a non-blank ID, the stored row is deleted and then
		/// upserted with both IDs.
		/// </summary>
		private async Task TryToUpdateRelatedRecordEntityIds(List<RelatedRecord> dirtyRecords, CancellationToken token)
		{
			var requireUpdates = dirtyRecords.Where(x => String.IsNullOrWhiteSpace(x.EntityId) || String.IsNullOrWhiteSpace(x.OtherEntityId));

			foreach (var relatedRecord in requireUpdates)
			{
				var updated = false;

				var entityId = relatedRecord.EntityId;
				Enum.TryParse<WorkItemEntityType>(relatedRecord.EntityTypeId.ToString(), true, out var entityTypeId);
				var otherEntityId = relatedRecord.OtherEntityId;
				Enum.TryParse<WorkItemEntityType>(relatedRecord.OtherEntityTypeId.ToString(), true, out var otherEntityTypeId);

				if (String.IsNullOrWhiteSpace(entityId))
				{
					var relatableEntity = RelatedRecordService.GetRelatableEntityForType(entityTypeId);

					if (relatableEntity != null)
					{
						var newId = await relatableEntity.GetEntityIdForClientId(relatedRecord.EntityClientId, token).ConfigureAwait(false);

						entityId = newId;
						updated = !String.IsNullOrWhiteSpace(newId);
					}
				}
				if (String.IsNullOrWhiteSpace(otherEntityId))
				{
					var relatableEntity = RelatedRecordService.GetRelatableEntityForType(otherEntityTypeId);

					if (relatableEntity != null)
					{
						var newId = await relatableEntity.GetEntityIdForClientId(relatedRecord.OtherEntityClientId, token).ConfigureAwait(false);

						otherEntityId = newId;
						updated = updated || !String.IsNullOrWhiteSpace(newId);
					}
				}

				if (updated)
				{
					// Delete is awaited before the IDs change, so it sees the record with its old
					// values.
					await RelatedRecordRepository.Delete(relatedRecord, token).ConfigureAwait(false);
					relatedRecord.EntityId = entityId;
					relatedRecord.OtherEntityId = otherEntityId;

					await RelatedRecordRepository.Upsert(relatedRecord, token).ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// Groups by entity type, then by entity ID compared through ToUpper, so "abc1" and "ABC1"
		/// of one type share one create URI taken from the group's first record. Each DTO is still
		/// posted separately and handled by ProcessPushResult. An unsupported type throws from
		/// GetPostRequestUri and is not caught here, ending the whole push.
		/// </summary>
		private async Task<String> PostRelatedRecords(List<RelatedRecord> pendingRecords, CancellationToken token)
		{
			var entityTypeGroups = pendingRecords.GroupBy(x => x.EntityTypeId).ToList();

			foreach (var typeGroup in entityTypeGroups)
			{
				var entityIdGroups = typeGroup.GroupBy(x => x.EntityId.ToUpper());

				foreach (var entityGroup in entityIdGroups)
				{
					var requestUri = await GetPostRequestUri(entityGroup.FirstOrDefault(), token);

					// An empty URI skips the group, leaving its records as they were.
					if (!string.IsNullOrEmpty(requestUri))
					{
						var relationshipDtos = entityGroup.Select(RelatedRecord.MapToRelationshipDto).ToList();

						try
						{
							foreach (var relationshipDto in relationshipDtos)
							{
								var response = await RestService.Post<Field.DTOs.Relations.RelationshipDto, MobileResponse<RelatedEntityDto>>(requestUri, relationshipDto, token)
									.ConfigureAwait(false);

								await ProcessPushResult(relationshipDto.SourceId, Convert.ToInt32(relationshipDto.SourceEntityTypeId), response, token);
							}
							EventAggregator.GetEvent<PostAddRelatedRecordEvent>().Publish();
						}
						catch (ServerErrorException)
						{
							// A server error marks every record of the group as failed to send,
							// whichever DTO raised it.
							foreach (var relationshipDto in relationshipDtos)
							{
								var relatedRecordWithError = RelatedRecord.MapFromRelationshipDto(relationshipDto);
								await RelatedRecordRepository.UpdateFailedToSend(relatedRecordWithError, token);

								Logger.Log(FormatTaggedMessage("PUSH", $"Errors from posting"));
								EventAggregator.GetEvent<PostAddRelatedRecordEvent>().Publish();
							}
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Each record is marked deleted locally unless the call throws ServerErrorException. An
		/// empty URI skips the call but still marks it deleted. An error containing "Not Found"
		/// passes silently, and other errors are logged yet still marked deleted.
		/// PostDeleteRelatedRecordEvent fires for every record.
		/// </summary>
		private async Task DeleteRelatedRecords(List<RelatedRecord> deletedRecords, CancellationToken token)
		{
			foreach (var relatedRecord in deletedRecords)
			{
				var shouldDelete = true;
				var requestUri = await GetDeleteRequestUri(relatedRecord, token).ConfigureAwait(false);

				if (!string.IsNullOrEmpty(requestUri))
				{
					var relationshipDto = RelatedRecord.MapToRelationshipDto(relatedRecord);

					try
					{
						var deleteResult = await RestService.Delete<Field.DTOs.Relations.RelationshipDto, MobileResponse<object>>(requestUri, relationshipDto, token)
							.ConfigureAwait(false);

						if (!deleteResult.HasError)
						{
							EventAggregator.GetEvent<DeleteRelatedRecordEvent>().Publish();
						}
						else if (!deleteResult.ErrorMessage.Contains("Not Found"))
						{
							Logger.Log(FormatTaggedMessage("DELETE", $"Error while deleting {relatedRecord}: {deleteResult.ErrorMessage}"));
						}
					}
					catch (ServerErrorException)
					{
						shouldDelete = false;
						Logger.Log(FormatTaggedMessage("DELETE", $"Server Error while deleting {relatedRecord}"));
					}
				}

				if (shouldDelete)
				{
					Logger.Log(FormatTaggedMessage("DELETE", $"Updating {relatedRecord} as deleted"));
					await RelatedRecordRepository.UpdateFromServer(relatedRecord, token).ConfigureAwait(false);
				}

				EventAggregator.GetEvent<PostDeleteRelatedRecordEvent>().Publish();
			}
		}

		/// <summary>
		/// Returns empty for a null record; otherwise asks the relatable entity matching
		/// EntityTypeId for a create URI, throwing ArgumentOutOfRangeException when none exists.
		/// </summary>
		private async Task<string> GetPostRequestUri(RelatedRecord relatedRecord, CancellationToken token)
		{
			var requestUri = string.Empty;

			if (relatedRecord == null)
				return requestUri;

			var entityType = (WorkItemEntityType)relatedRecord.EntityTypeId;
			var relatableEntity = RelatedRecordService.GetRelatableEntityForType(entityType);

			if (relatableEntity == null)
				throw new ArgumentOutOfRangeException($"WorkItemType {entityType} not yet supported for posting or deleting related records");

			requestUri = await relatableEntity.GetRelatedRecordCreateUri(relatedRecord.EntityId);

			return requestUri;
		}

		/// <summary>
		/// Same lookup as GetPostRequestUri, asking for the delete URI instead.
		/// </summary>
		private async Task<string> GetDeleteRequestUri(RelatedRecord relatedRecord, CancellationToken token)
		{
			var requestUri = string.Empty;

			if (relatedRecord == null)
				return requestUri;

			var entityType = (WorkItemEntityType)relatedRecord.EntityTypeId;
			var relatableEntity = RelatedRecordService.GetRelatableEntityForType(entityType);

			if (relatableEntity == null)
				throw new ArgumentOutOfRangeException($"WorkItemType {entityType} not yet supported for posting or deleting related records");

			requestUri = await relatableEntity.GetRelatedRecordDeleteUri(relatedRecord.EntityId);

			return requestUri;
		}

		protected override async Task<List<RelatedRecord>> GetRecordsPendingPush(CancellationToken token)
		{
			return await RelatedRecordRepository.ReadRelatedRecordsPendingSend(token).ConfigureAwait(false);
		}

		/// <summary>
		/// Pending records come first, then errored ones, concatenated without removing duplicates.
		/// </summary>
		public override async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
		{
			var pendingProjects = await RelatedRecordRepository.ReadRelatedRecordsPendingSend(token).ConfigureAwait(false);
			var erroredProjects = await RelatedRecordRepository.ReadRelatedRecordsWithSendError(token).ConfigureAwait(false);

			var syncingProjects = pendingProjects.Select(CreateSyncingEntityFromRelatedRecord).ToList();
			syncingProjects.AddRange(erroredProjects.Select(CreateSyncingEntityFromRelatedRecord));

			return syncingProjects;
		}

		/// <summary>
		/// The display text is the other entity's, while the IDs and type are the owning entity's.
		/// </summary>
		private SyncingEntity CreateSyncingEntityFromRelatedRecord(RelatedRecord related) =>
			new SyncingEntity(related, null, related.OtherEntityDisplayString, SyncableEntityType.RelatedRecord, related.EntityId, related.EntityClientId, (WorkItemEntityType)related.EntityTypeId);

		/// <summary>
		/// Rebuilds a RelatedRecord from the server's DTO plus the posted source ID and type, then
		/// stores it as synced or failed by HasError. The state flag is false on success and true
		/// on error, and only errors send telemetry.
		/// </summary>
		private async Task ProcessPushResult(string entityId, int entityTypeId, MobileResponse<RelatedEntityDto> result, CancellationToken token)
		{
			var relatedRecordResult = RelatedRecord.MapFromDto(entityId, entityTypeId, result.Result);
			var relatedRecordIdentifier = new ProjectItemIdentifier(relatedRecordResult);

			if (!result.HasError)
			{
				await RelatedRecordRepository.UpdateFromServer(relatedRecordResult, token).ConfigureAwait(false);

				Logger.Log(FormatTaggedMessage("PUSH", $"POST of {result.Result} success"));
				EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, false, relatedRecordIdentifier));
			}
			else
			{
				await RelatedRecordRepository.UpdateFailedToSend(relatedRecordResult, token).ConfigureAwait(false);
				Logger.Log(FormatTaggedMessage("PUSH", $"Errors from posting"));

				EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, relatedRecordIdentifier));
				DralaRix.Telemetry.Telemetry.TrackEvent("Common", nameof(RelatedRecordSyncProcessor), "PushError");
			}
		}
	}
}
