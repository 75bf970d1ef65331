using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.RfiModule.Sync.Interfaces;
using Field.Models;
using Prism.Events;
using Unity;
using DralaRix.Telemetry;
namespace Field.Mobile.RfiModule.Sync.Processors
{
	public class ResponseSyncProcessor : IResponseSyncProcessor, IPushRecords
	{
		/// <summary>
		/// Static so the push guard is shared by every instance in the process, not per resolved
		/// processor.
		/// </summary>
		private static readonly object PushLock = new object();
		/// <summary>
		/// Only read or written inside a lock on PushLock; every exit from a push that set it must
		/// release it or later pushes are skipped for good.
		/// </summary>
		private static bool _isPushing;
		private CancellationTokenSource _cts;
		
		[Dependency]
		public ILogger Logger { get; set; }

		[Dependency]
		public IRestService RestService { get; set; }
		
		[Dependency]
		public IConnectionService TeamConnectionService { get; set; }
		
		[Dependency]
		public IResponseRepository ResponseRepository { get; set; }
		
		[Dependency]
		public IRfiRepository RfiRepository { get; set; }

		[Dependency]
		public IParticipantRepository ParticipantRepository { get; set; }
		
		[Dependency]
		public IEventAggregator EventAggregator { get; set; }

		private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

		public async Task<PushResult> Push(CancellationToken token)
		{
			bool pushLockObtained = TryGetPushLock();
			if (pushLockObtained)
			{
				try
				{
					return await StartPushAsync(token);
				}
				catch
				{
					ReleasePushLock();
					throw;
				}
			}

			// A skipped request leaves _isPushing alone, since this call never set it.
			return new PushResult { PushResultType = PushResultType.Skipped, Message = "[RESPONSE.PUSH] Push already running. Ignoring new push request." };
		}

		private async Task<PushResult> StartPushAsync(CancellationToken token)
		{
			Logger.Log("[RESPONSE.PUSH] Push starting...");
			
			var dirtyResponses = await ResponseRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
			if (!dirtyResponses.Any())
			{
				return FinishPush(PushResultType.Skipped, "[RESPONSE.PUSH] No dirty records to push");
			}
			
			// The connection check happens only after finding dirty records, so an empty queue
			// never touches the network.
			bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
			if (!isOnline)
			{
				return FinishPush(PushResultType.Skipped, "[RESPONSE.PUSH] Offline. Push aborted.");	
			}
			
			try
			{
				// Cancellation is only observed through Cts, not the caller's token; the caller's
				// token reaches the repository calls.
				Cts.Token.ThrowIfCancellationRequested();

				foreach (var response in dirtyResponses)
				{
					// Get related RFI to build the appropriate endpoint URI
					var relatedRfi = await RfiRepository.Read(response.RfiId, token).ConfigureAwait(false);
					
					var rfiIdentifier = new ProjectItemIdentifier(relatedRfi);
					var requestUri = RequestUriBuilder.BuildEndpoint(rfiIdentifier, "responses");

					// Build the post DTO
					var workflowDto = await CreateWorkflowDto(response, token).ConfigureAwait(false);
					
					// Only ServerErrorException is caught per response, so the loop moves on; any
					// other exception ends the whole push as a Failure.
					try
					{
						// Post the new response and handle the result
						var result = await RestService.Post<WorkflowActionDto, MobileResponse<ExpandedResponseDto>>(requestUri, workflowDto, Cts.Token).ConfigureAwait(false);
						if (!result.HasError)
						{
							Logger.Log($"[RESPONSE.PUSH] Updating {result.Result} as sent");
							
							// Update local Rfi and Response entities  with returned DTOs
							var updatedRfi = TeamMapper.Instance.Map<Rfi>(result.Result.RfiDto);
							var updatedResponse = Response.MapFromDto(result.Result.ResponseDto);
							await RfiRepository.Update(updatedRfi, token).ConfigureAwait(false);
							await ResponseRepository.UpdateFromServer(updatedResponse, token).ConfigureAwait(false);
							
							// Publish event so subscribers will know response content has been updated from the server
							EventAggregator.GetEvent<PostResponseEvent>().Publish(new ProjectItemIdentifier(response.RfiId, Guid.Empty, WorkItemEntityType.Rfi));
						}
						else
						{
							// A rejected response is marked failed so it shows in the errored list
							// below instead of being resent as pending.
							await ResponseRepository.UpdateFailedToSend(response, token).ConfigureAwait(false);
							Telemetry.TrackEvent("RfiModule", nameof(ResponseSyncProcessor), "PushError");
							
							// Publish event so subscribers will detect that Rfi has been updated due to failed response push
							EventAggregator.GetEvent<PostResponseEvent>().Publish(new ProjectItemIdentifier(response.RfiId, Guid.Empty, WorkItemEntityType.Rfi));
						}
					}
					catch (ServerErrorException e)
					{
						// Send telemetry, and continue trying to push other Responses
						Telemetry.TrackException("Response PUSH", e);
					}
				}
				
				// Reported as Success even when some responses failed or threw
				// ServerErrorException.
				return FinishPush(PushResultType.Success, "[RESPONSE.PUSH] Push complete!");
			}
			catch (OperationCanceledException e)
			{
				return FinishPush(PushResultType.Failure, e.Message);
			}
			catch (Exception e)
			{
				LogException("StartPushAsync", e);
				return FinishPush(PushResultType.Failure, e.Message);
			}
		}

		private async Task<WorkflowActionDto> CreateWorkflowDto(Response response, CancellationToken token)
		{
			// The ASSIGNED and ROUTED participants were already ensured to be valid at the time the response was created.
			// The DTO today does not support sending any other modified user assignments since that the LINKED users
			// assignments don't exist until after the RFI is submitted which ASSIGNED users could both ROUTE and RESPOND to
			var workflowDto = new WorkflowActionDto
			{
				ResponseClientId = response.ClientId,
				Comment = response.ResponseText,
				CommentHTML = response.ResponseHtmlText,
				ParticipantAssignments = null,
				ToAssignment = null
			};

			var assignments = await ParticipantRepository.GetParticipantAssignments(
				new ProjectItemIdentifier { ItemId = response.RfiId }, ParticipantEntityType.Rfi, token).ConfigureAwait(false);
			
			// Left null rather than an empty list when the RFI has no assignments.
			if (assignments.Any())
			{
				workflowDto.ParticipantAssignments = assignments.Select(Assignment.MapToDto).ToList();
			}

			AssignmentDto toAssignmentDto = null;
			// A null or empty id both mean no target, so ToAssignment stays null.
			if (response.ToAssignmentId != null && response.ToAssignmentId != Guid.Empty)
			{
				toAssignmentDto = new AssignmentDto { Id = response.ToAssignmentId.Value, Type = (short) response.ToAssignmentType };
			}

			workflowDto.ToAssignment = toAssignmentDto;

			return workflowDto;
		}

		/// <summary>
		/// If _isPushing is false, allow a new push request to be submitted. This bool will be reset to false once the current push job has finished.
		/// </summary>
		private bool TryGetPushLock()
		{
			lock (PushLock)
			{
				if (_isPushing)
				{
					return false;
				}

				// Released only by FinishPush.
				_isPushing = true; // Mutex lock until current push job finishes
				return true;
			}
		}

		private PushResult FinishPush(PushResultType resultType, string message)
		{
			ReleasePushLock();
			return new PushResult { PushResultType = resultType, Message = message };
		}
		
		private void ReleasePushLock()
		{
			lock (PushLock)
			{
				_isPushing = false;
			}
		}

		protected void LogException(string action, Exception e)
		{
			Logger.Log("Exception fetching remote data: " + e.Message);
			Telemetry.TrackException(action, e, new Dictionary<string, string>());
		}

		public async Task<bool> HasPendingPush(CancellationToken token)
		{
			// No ConfigureAwait here, unlike the other repository calls, so the continuation
			// resumes on the caller's context.
			return (await ResponseRepository.GetAllRecordsPendingSend(token)).Any();
		}

		public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
		{
			var pendingResponses = await ResponseRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
			var erroredResponses = await ResponseRepository.GetAllRecordsWithSendError(token).ConfigureAwait(false);

			var syncingResponses = pendingResponses.Select(CreateSyncingEntityFromResponse).ToList();
			// Pending records come first, then errored ones; a record in both queries would appear
			// twice.
			syncingResponses.AddRange(erroredResponses.Select(CreateSyncingEntityFromResponse));

			return syncingResponses;
		}

		private SyncingEntity CreateSyncingEntityFromResponse(Response response) => new SyncingEntity(response, 
			response.Id, response.ResponseHtmlText, SyncableEntityType.RfiResponse, response.RfiId, null, WorkItemEntityType.Rfi,
			response.EnterpriseId);
	}
}
