/*
 * Pushes locally changed attachments to the server and records the outcome on the local copies.
 * GetRecordsPendingPush supplies the attachments awaiting send. PushRecordCollection drops those
 * without an EntityId, posts the new ones, then handles the ones marked pending delete. PCO
 * attachments use change-order endpoints and their own DTOs and mappers, while every other type
 * uses the generic attachment endpoints. A successful post stores the server's copy through
 * UpdateFromServer, and a failed response marks the attachment as failed to send. Events are
 * published after each post and delete and once the whole push ends.
 */
using Field.DTOs;
using Field.DTOs.ChangeManagement.Attachments;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Field.Models.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using DralaRix.Telemetry;

namespace Field.Mobile.Common.Sync.Processors
{
	public class AttachmentSyncProcessor : GuardedSyncPusher<Attachment>, IAttachmentSyncProcessor
	{
		protected override string MessageTag
		{
			get
			{
				return "ATTACHMENT";
			}
		}

		[Dependency]
		public IAttachmentRepository AttachmentRepository { get; set; }

		[Dependency]
		public IAttachmentCacheService AttachmentCacheService { get; set; }

		protected override async Task<PushResult> PushRecordCollection(List<Attachment> dirtyRecords, CancellationToken token)
		{
			// Records with a blank EntityId are left out of both posting and deleting, so this
			// method does not touch them.
			var validAttachments = dirtyRecords.Where(x => !string.IsNullOrWhiteSpace(x.EntityId)).ToList();

			//Track if we have bad records in the DB
			if (dirtyRecords.Count != validAttachments.Count)
			{
				// Sent when at least one record was dropped. It lists every dirty record, not only
				// the dropped ones, as "EntityId: ..., EntityType: ..., Id: ..." entries joined by
				// commas.
				var properties = new Dictionary<string, string>
				{
					["EntityIds"] = string.Join(",", dirtyRecords.Select(x => $"EntityId: {x.EntityId}, EntityType: {x.EntityType.ToString()}, Id: {x.Id}"))
				};
				Telemetry.TrackMetric("UnsyncedAttachments", properties);
			}

			// New means no server Id. A record with no Id that is also pending delete lands in the
			// delete list instead, where DeleteAttachments skips the server call and only updates
			// it locally.
			var addedAttachments = validAttachments.Where(x => String.IsNullOrWhiteSpace(x.Id) && !x.IsPendingDelete).ToList();
			// Only the post outcome decides the returned result. Delete errors are logged inside
			// DeleteAttachments and do not change it.
			var newResultsError = await PostAttachments(addedAttachments, token);

			var deletedAttachments = validAttachments.Where(x => x.IsPendingDelete).ToList();
			await DeleteAttachments(deletedAttachments, token);

			// Published whether or not any post failed.
			EventAggregator.GetEvent<AttachmentSyncProcessorPushRecordCollectionCompleteEvent>().Publish();

			if (newResultsError != null)
			{
				return CreatePushResult(PushResultType.Failed, FormatTaggedMessage("POST", $"Push Failed"));
			}
			return CreatePushResult(PushResultType.Succeeded, FormatTaggedMessage("POST", "Push Complete"));
		}

		protected override Task<List<Attachment>> GetRecordsPendingPush(CancellationToken token)
		{
			return AttachmentRepository.GetAllAttachmentsPendingSend(token);
		}

		/// <summary>
		/// Pending attachments come first in the list, followed by the errored ones.
		/// </summary>
		public override async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
		{
			var pendingAttachments = await AttachmentRepository.GetAllAttachmentsPendingSend(token).ConfigureAwait(false);
			var erroredAttachments = await AttachmentRepository.GetAllAttachmentsWithSendError(token).ConfigureAwait(false);

			var syncingAttachments = pendingAttachments.Select(CreateSyncingEntityFromAttachment).ToList();
			syncingAttachments.AddRange(erroredAttachments.Select(CreateSyncingEntityFromAttachment));
			return syncingAttachments;
		}

		private SyncingEntity CreateSyncingEntityFromAttachment(Attachment attachment)
		{
			return new SyncingEntity(attachment, attachment.Id, attachment.FileName, SyncableEntityType.Attachment, attachment.EntityId, attachment.ItemClientId, MapAttachmentTypeToWorkItemType(attachment.EntityType), attachment.EnterpriseId);
		}

		/// <summary>
		/// All daily log sub-types map to DailyLog. Any type not listed falls back to
		/// default(WorkItemEntityType), the enum's zero value.
		/// </summary>
		private WorkItemEntityType MapAttachmentTypeToWorkItemType(AttachmentEntityType attachmentType)
		{
			var itemEntityType = default(WorkItemEntityType);
			switch (attachmentType)
			{
				case AttachmentEntityType.Rfi:
					itemEntityType = WorkItemEntityType.Rfi;
					break;

				case AttachmentEntityType.DailyLog:
				case AttachmentEntityType.DailyLogWork:
				case AttachmentEntityType.DailyLogActivity:
				case AttachmentEntityType.DailyLogEquipment:
				case AttachmentEntityType.DailyLogNote:
				case AttachmentEntityType.DailyLogCallLog:
				case AttachmentEntityType.DailyLogWeather:
					itemEntityType = WorkItemEntityType.DailyLog;
					break;

				case AttachmentEntityType.Submittal:
					itemEntityType = WorkItemEntityType.Submittal;
					break;

				case AttachmentEntityType.Issue:
					itemEntityType = WorkItemEntityType.Issue;
					break;

				case AttachmentEntityType.Forms:
					itemEntityType = WorkItemEntityType.ProjectForm;
					break;

				case AttachmentEntityType.PCO:
					itemEntityType = WorkItemEntityType.PCO;
					break;
			}

			return itemEntityType;
		}

		/// <summary>
		/// Posts each attachment in turn and keeps going after a failure. The return value is the
		/// message of the last failure, or null when no post failed.
		/// </summary>
		private async Task<string> PostAttachments(List<Attachment> attachments, CancellationToken token)
		{
			string postError = null;
			foreach (var attachment in attachments)
			{
				try
				{
					var projectIdentifier = new ProjectIdentifier(attachment);
					// PCO attachments post to Change/ChangeOrders/{EntityId}/attachments/Create
					// and expect a PCO create response.
					if (attachment.EntityType == AttachmentEntityType.PCO)
					{
						var attachmentDto = await MapAndReadFileData<PcoAttachmentCreateDto>(attachment).ConfigureAwait(false);
						var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"Change/ChangeOrders/{attachment.EntityId}/attachments/Create");
						var result = await RestService.Post<PcoAttachmentCreateDto, MobileResponse<PcoAttachmentCreateResponseDto>>(requestUri, attachmentDto, token).ConfigureAwait(false);
						// ProcessPushResult runs before the HasError check. On failure it reports
						// the error, while this block records the failure on the attachment.
						await ProcessPushResult(result, attachment.ItemClientId, token);
						if (result.HasError)
						{
							postError = result.ErrorMessage ?? "Push failed";
							await AttachmentRepository.UpdateFailedToSend(attachment, token);
						}
					}
					else
					{
						var attachmentDto = await MapAndReadFileData<AttachmentDto>(attachment).ConfigureAwait(false);
						var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "attachment");
						var result = await RestService.Post<AttachmentDto, MobileResponse<ExpandedAttachmentDto>>(requestUri, attachmentDto, token).ConfigureAwait(false);
						await ProcessPushResult(result, attachment.ItemClientId, token);
						if (result.HasError)
						{
							postError = result.ErrorMessage ?? "Push failed";
							await AttachmentRepository.UpdateFailedToSend(attachment, token);
						}
					}

					// Published after every attempt, including the two exception paths below.
					EventAggregator.GetEvent<PostAttachmentEvent>().Publish();
				}
				catch (ServerErrorException e)
				{
					// A server exception marks the attachment as failed to send, just as an error
					// response does.
					var exceptionProperties = new Dictionary<string, string>
					{
						["ErrorMessage"] = e.Message,
						["EntityIds"] = string.Join(",", attachment.EntityIdentifiers)
					};
					Telemetry.TrackException("AttachmentPushError", e, exceptionProperties);

					await AttachmentRepository.UpdateFailedToSend(attachment, token);

					postError = e.Message ?? "Push failed";
					Logger.Log(FormatTaggedMessage("PUSH", $"Server Exception posting attachment: {e.Message}"));
					EventAggregator.GetEvent<PostAttachmentEvent>().Publish();
				}
				catch (Exception e)
				{
					// Any other exception is reported and logged but does not call
					// UpdateFailedToSend. This includes the IOException raised when the cached
					// file cannot be read.
					var exceptionProperties = new Dictionary<string, string>
					{
						["ErrorMessage"] = e.Message,
						["EntityIds"] = string.Join(",", attachment.EntityIdentifiers)
					};
					Telemetry.TrackException("AttachmentPushError", e, exceptionProperties);

					postError = e.Message ?? "Push failed";
					Logger.Log(FormatTaggedMessage("PUSH", $"Exception posting attachment: {e.Message}"));
					EventAggregator.GetEvent<PostAttachmentEvent>().Publish();
				}
			}

			return postError;
		}

		/// <summary>
		/// The DTO kind is chosen by the attachment's EntityType, not by T, and the result is cast
		/// with as. A T that does not match the branch therefore gives null. Callers pass
		/// PcoAttachmentCreateDto for PCO and AttachmentDto otherwise.
		/// </summary>
		private async Task<T> MapAndReadFileData<T>(Attachment attachment) where T : class
		{
			if (attachment.EntityType == AttachmentEntityType.PCO)
			{
				var dto = PCOAttachment.MapToCreateDto(attachment);

				dto.FileBytes = await GetAttachmentFileBytes(attachment);
				return dto as T;
			}

			var attachmentDto = Attachment.MapToDto(attachment);

			attachmentDto.FileBytes = await GetAttachmentFileBytes(attachment);
			return attachmentDto as T;
		}

		/// <summary>
		/// Copies the whole cached file into memory, and both streams are disposed once the copy is
		/// done.
		/// </summary>
		private async Task<byte[]> GetAttachmentFileBytes(Attachment attachment)
		{
			var streamResult = await AttachmentCacheService.GetFileStreamResultAsync(attachment);
			// If the cached file cannot be read, the returned task fails with the error message.
			return await streamResult.Match(
				async dataStream =>
				{
					using (dataStream)
					using (var memoryBuffer = new System.IO.MemoryStream())
					{
						await dataStream.CopyToAsync(memoryBuffer);
						return memoryBuffer.ToArray();
					}
				},
				errorMessage => Task.FromException<byte[]>(new IOException($"{errorMessage}")));
		}

		/// <summary>
		/// An attachment without a server Id was never posted, so it goes straight to the local
		/// UpdateFromServer. For one with an Id, a success or a NotFound response also leads to
		/// that update. Any other error response or a ServerErrorException leaves it unchanged
		/// locally.
		/// </summary>
		private async Task DeleteAttachments(List<Attachment> attachments, CancellationToken token)
		{
			foreach (var attachment in attachments)
			{
				var shouldDelete = true;
				if (!String.IsNullOrWhiteSpace(attachment.Id))
				{
					var projectIdentifier = new ProjectIdentifier(attachment);
					try
					{
						MobileResponse<object> deleteResult;
						if (attachment.EntityType == AttachmentEntityType.PCO)
						{
							var dto = PCOAttachment.MapToDeleteDto(attachment);
							var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"Change/ChangeOrders/{attachment.EntityId}/attachments/delete");
							deleteResult = await RestService.Post<PcoAttachmentDeleteDto, MobileResponse<object>>(requestUri, dto, token);
						}
						else
						{
							var dto = Attachment.MapToDto(attachment);
							// The non-PCO delete URL uses AttachmentId, not Id.
							var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"attachments/{attachment.AttachmentId}");
							deleteResult = await RestService.Delete<AttachmentDto, MobileResponse<object>>(requestUri, dto, token);
						}

						if (!deleteResult.HasError)
						{
							EventAggregator.GetEvent<DeleteAttachmentEvent>().Publish();
						}
						else if(deleteResult.HttpStatusCode != HttpStatusCode.NotFound)
						{
							//not found could just mean we try to delete one twice so we will consider is fine to remove from the device
							Logger.Log(FormatTaggedMessage("DELETE", $"Error while deleting {attachment}: {deleteResult.ErrorMessage}"));
							shouldDelete = false;
						}
					}
					catch (ServerErrorException)
					{
						// Only ServerErrorException is caught here. Any other exception leaves the
						// method and ends the remaining deletes.
						shouldDelete = false;
						Logger.Log(FormatTaggedMessage("DELETE", $"Server Error while deleting {attachment}"));
					}
				}

				if (shouldDelete)
				{
					Logger.Log(FormatTaggedMessage("DELETE", $"Updating {attachment} as deleted"));
					await AttachmentRepository.UpdateFromServer(attachment, token).ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// On success, the response is mapped with the mapper that matches T, passing the parent's
		/// ItemClientId for the generic DTO. The result is then stored through UpdateFromServer and
		/// a post-state event is published with false. On failure, the event is published with
		/// (false, true) and a PushError telemetry event is sent.
		/// </summary>
		private async Task ProcessPushResult<T>(MobileResponse<T> result, Guid? parentItemClientId, CancellationToken token)
		{
			Attachment attachmentResult = null;
			// T decides which mapper is used. Result is mapped only for a successful response.
			if (!result.HasError && typeof(T) == typeof(PcoAttachmentCreateResponseDto))
			{
				attachmentResult = PCOAttachment.MapFromCreateDto(result.Result as PcoAttachmentCreateResponseDto);
			}
			else if (!result.HasError)
			{
				attachmentResult = Attachment.MapFromDto(result.Result as ExpandedAttachmentDto, parentItemClientId);
			}

			if (!result.HasError)
			{
				await AttachmentRepository.UpdateFromServer(attachmentResult, token);

				Logger.Log(FormatTaggedMessage("PUSH", "POST of " + attachmentResult.FileName + " success"));
				EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false));
			}
			else
			{
				var properties = new Dictionary<string, string>
				{
					["ErrorMessage"] = result.ErrorMessage,
					["EntityIds"] = attachmentResult?.EntityIdentifiers
				};
				// The failure is recorded on the local attachment by the caller.

				Logger.Log(FormatTaggedMessage("PUSH", "Errors from posting"));
				Telemetry.TrackEvent("Common", nameof(AttachmentSyncProcessor), "PushError", properties);
				EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true));
			}
		}
	}
}
