/*
 * Pushes locally stored form element attachments to the server and records each outcome in the
 * attachment repository. The base pusher gets pending records from GetRecordsPendingPush and hands
 * them to PushRecordCollection, which starts one concurrent task per attachment. Each task reads
 * the cached file into bytes through MapAndReadFileData and posts it to the project's
 * Forms/attachments endpoint. ProcessPushResult then either stores the server's copy or marks the
 * attachment failed. Once every task finishes, another background push is requested from the sync
 * manager.
 */
using AutoMapper;
using Field.DTOs;
using Field.DTOs.Forms;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Prism.Events;
using Prism.Logging;
using Syncfusion.DataSource.Extensions;
using Unity;
using DralaRix.Telemetry;
using Field.Mobile.FormModule.Sync.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.FormModule.Sync.Processors
{
	public class FormElementAttachmentSyncProcessor : GuardedSyncPusher<FormElementAttachment>, IFormElementAttachmentSyncProcessor
	{
		/// <summary>
		/// Upper-cased tag passed with every FormatTaggedMessage call in this class.
		/// </summary>
		protected override string MessageTag => "FormElementAttachment".ToUpper();

		[Dependency]
		public ISyncManager SyncManager { get; set; }

		[Dependency]
		public IFormElementAttachmentRepository FormElementAttachmentRepository { get; set; }

		[Dependency]
		public IAttachmentCacheService AttachmentCacheService { get; set; }

		/// <summary>
		/// Pending attachments come first, then errored ones; an attachment returned by both
		/// queries would appear twice in the list.
		/// </summary>
		public override async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
		{
			var pendingAttachments = await FormElementAttachmentRepository.GetAllAttachmentsPendingSend(token).ConfigureAwait(false);
			var erroredAttachments = await FormElementAttachmentRepository.GetAllAttachmentsWithSendError(token).ConfigureAwait(false);

			var syncingAttachments = pendingAttachments.Select(CreateSyncingEntityFromAttachment).ToList();
			syncingAttachments.AddRange(erroredAttachments.Select(CreateSyncingEntityFromAttachment));

			return syncingAttachments;
		}

		/// <summary>
		/// Passes 0 and the attachment's file name to SyncingEntity, typed as a form element
		/// attachment.
		/// </summary>
		private SyncingEntity CreateSyncingEntityFromAttachment(FormElementAttachment attachment) =>
			new SyncingEntity(attachment, 0, attachment.FileName, SyncableEntityType.FormElementAttachment);

		protected override async Task<List<FormElementAttachment>> GetRecordsPendingPush(CancellationToken token)
		{
			// Uses only the pending-send query, so attachments already marked with a send error
			// are not picked up by this push.
			return await FormElementAttachmentRepository.GetAllAttachmentsPendingSend(token);
		}

		protected override async Task<PushResult> PushRecordCollection(List<FormElementAttachment> dirtyRecords, CancellationToken token)
		{
			string newResultsError = await PostAttachments(dirtyRecords, token);
			// Per-attachment failures are written to the repository inside PostAttachments, so
			// this result describes the batch as a whole.
			if (newResultsError != null)
			{
				return CreatePushResult(PushResultType.Error, FormatTaggedMessage("POST", "Push Failed"));
			}

			return CreatePushResult(PushResultType.Good, FormatTaggedMessage("POST", "Push Complete"));
		}

		private async Task<string> PostAttachments(List<FormElementAttachment> attachments, CancellationToken token)
		{
			var attachmentPostTasks = new List<Task>();
			foreach (var attachment in attachments)
			{
				// Each attachment gets its own thread-pool task, so a batch of five sends five
				// posts at once and several tasks update the repository concurrently.
				var postTask = Task.Run(async () => 
				{
					var attachmentDto = await MapAndReadFileData(attachment);
					// MapAndReadFileData leaves FileBytes null when the cache service returns an
					// error, so the attachment is marked failed and no request is sent.
					if (attachmentDto.FileBytes == null)
					{
						await FormElementAttachmentRepository.UpdateFailedToSend(attachment.ClientId, token);
						Logger.Log(FormatTaggedMessage("PUSH", "Attachment file could not be read"));
						return;
					}

					// The endpoint is built per attachment because each one carries its own
					// project identity.
					var projectIdentifier = new ProjectIdentifier(attachment);
					var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "Forms/attachments");
					try
					{
						var result = await RestService.Post<FormElementInstanceAttachmentDto, MobileResponse<FormElementInstanceAttachmentDto>>(requestUri, attachmentDto, token).ConfigureAwait(false);
						await ProcessPushResult(result, attachment, token);
					}
					catch (ServerErrorException e)
					{
						// Only ServerErrorException is caught; any other exception from the post
						// faults this task and comes out of Task.WhenAll below.
						var exceptionProperties = new Dictionary<string, string> { { "ErrorMessage", e.Message }, { "EntityIds", attachmentDto.ClientId.ToString() } };
						Telemetry.TrackException("AttachmentPushError", e, exceptionProperties);
						await FormElementAttachmentRepository.UpdateFailedToSend(attachment.ClientId, token);
						Logger.Log(FormatTaggedMessage("PUSH", "Errors from posting"));
					}
				});
				
				attachmentPostTasks.Add(postTask);
			}

			// Waits for every post, so the follow-up push starts only after all attachments have
			// been marked sent or failed.
			await Task.WhenAll(attachmentPostTasks);
			SyncManager.StartBackgroundPush(true);
			return null;
		}

		private async Task ProcessPushResult(MobileResponse<FormElementInstanceAttachmentDto> result, FormElementAttachment formAttachment, CancellationToken token)
		{
			// The response is mapped before HasError is checked, so mapping also runs for error
			// responses.
			var attachmentResult = TeamMapper.Instance.Map<FormElementAttachment>(result.Result);

			if (!result.HasError)
			{
				await FormElementAttachmentRepository.UpdateFromServer(attachmentResult, token);
				Logger.Log(FormatTaggedMessage("PUSH", $"POST of {result.Result.FileName} success"));
				// Success publishes a post-state change with both flags false; the failure path
				// below sets the second flag to true.
				EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, false));
                return;
			}

			var properties = new Dictionary<string, string> { { "ErrorMessage", result.ErrorMessage } };
			await FormElementAttachmentRepository.UpdateFailedToSend(formAttachment.ClientId, token);
			Logger.Log(FormatTaggedMessage("PUSH", "Errors from posting"));
			Telemetry.TrackEvent("Common", "FormElementAttachmentSyncProcessor", "PushError", properties);
			EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true));			
		}

		private async Task<FormElementInstanceAttachmentDto> MapAndReadFileData(FormElementAttachment formElementAttachment)
		{
			// NOTE: We are doing the following mapping back and forth in order to only maintain one Mapping between FormElementAttachment and FormElementInstanceAttachmentDto
			// This way in the future when we change mappings or add attachment properties we only need to change values in one spot
			// read file data and convert to bytes before posting
			var attachment = TeamMapper.Instance.Map<Attachment>(formElementAttachment);
			// ClientId is set after mapping, so the Attachment given to the cache service carries
			// the local attachment's id whatever the mapping produces.
			attachment.ClientId = formElementAttachment.ClientId;
			var dto = TeamMapper.Instance.Map<FormElementInstanceAttachmentDto>(formElementAttachment);
			var streamResult = await AttachmentCacheService.GetFileStreamResultAsync(attachment);

			dto.FileBytes = await streamResult.Match(
				async dataStream =>
				{
					// Both the cached stream and the buffer are disposed once the bytes have been
					// copied out.
					using (dataStream)
					using (var memoryBuffer = new MemoryStream())
					{
						await dataStream.CopyToAsync(memoryBuffer);
						return memoryBuffer.ToArray();
					}
				},
				errorMessage => Task.FromResult<byte[]>(null));
			return dto;
		}
	}
}
