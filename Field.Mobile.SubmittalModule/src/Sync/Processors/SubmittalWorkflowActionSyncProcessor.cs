/*
 * Pushes queued submittal workflow actions to the server and brings local submittal data in line
 * with the responses. Push takes a push lock and stops early when nothing is pending or the device
 * is offline. StartPushAsync then works through the pending actions in order: it builds each
 * endpoint from the related submittal and a mapped action name, attaches participant assignment
 * lists, and posts the DTO. Successful actions are merged locally and removed from the queue.
 * Revision-creating actions go through ProcessRevisionSuccess, which stores the new revision and
 * closes the previous one. Failures go through ProcessPushError, which marks the action as failed
 * and publishes an error post-state event.
 */
using Field.DTOs;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.SubmittalModule.Enums;
using Field.Mobile.SubmittalModule.Sync.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.SubmittalModule.Sync.Processors
{
    public class SubmittalWorkflowActionSyncProcessor : BaseSyncProcessor<ISubmittalWorkflowActionRepository, SubmittalWorkflowAction>, ISubmittalWorkflowActionSyncProcessor
    {

        #region Dependencies

        [Dependency]
        public ISubmittalRepository SubmittalRepository { get; set; }

        [Dependency]
        public ISubmittalWorkflowActionRepository SubmittalWorkflowActionRepository { get; set; }

        [Dependency]
        public Services.Interfaces.ISubmittalService SubmittalService { get; set; }

        #endregion

        #region Public Methods

        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {

            List<SubmittalWorkflowAction> pendingPush = await Repository.GetPendingSend(token).ConfigureAwait(false);
            List<SubmittalWorkflowAction> errored = await Repository.GetFailedToSend(token).ConfigureAwait(false);

            List<SyncingEntity> output = new List<SyncingEntity>();

            return output;
        }

        /// <summary>
        /// Whether or not there are workflow actions waiting to be sent
        /// </summary>
        /// <returns>True if there are workflow actions waiting to be sent, false otherwise</returns>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            List<SubmittalWorkflowAction> pendingSend = await Repository.GetPendingSend(token).ConfigureAwait(false);
            return pendingSend.Any();
        }

        public override Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            throw new NotImplementedException();
        }

        public async Task<PushResult> Push(CancellationToken token)
        {
            // If another push holds the lock, this request returns PushResultType.None at once
            // instead of waiting.
            bool pushLockObtained = TryGetPushLock();

            if (pushLockObtained)
            {
                return await ReleasePushLockOnException(async () =>
                {
                    List<SubmittalWorkflowAction> pendingSend = await Repository.GetPendingSend(token).ConfigureAwait(false);
                    if (!pendingSend.Any())
                    {
                        return FinishPush(PushResultType.None, "[SubmittalWorkflowAction.PUSH] No dirty comments to push");
                    }

                    // The connectivity check uses CancellationToken.None, so the caller's token
                    // does not affect it.
                    bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
                    if (!isOnline)
                    {
                        return FinishPush(PushResultType.None, "[SubmittalWorkflowAction.PUSH] Offline. Push aborted.");
                    }

                    return await StartPushAsync(pendingSend, token);
                }).ConfigureAwait(false);
            }

            return FinishPush(PushResultType.None, "[SubmittalWorkflowAction.PUSH] Push already running. Ignoring new push request.");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A ServerErrorException on one action is handled inside the loop, and the remaining
        /// actions still run. Any other exception leaves the loop and ends the whole push as
        /// UnknownError with the exception's message. Examples are NotSupportedException from an
        /// unknown action type, or cancellation. Actions processed before that point keep their
        /// outcome.
        /// </summary>
        private async Task<PushResult> StartPushAsync(List<SubmittalWorkflowAction> pendingSend, CancellationToken token)
        {
            try
            {
                foreach (SubmittalWorkflowAction pending in pendingSend)
                {
                    // In this scenario, we can't get last push because this is update action. Related submittals have already their latest data on server side. 
                    // When we get last push date in this situation, we have 412 conflict since we are not providing same date as server returns.
                    Field.Models.Submittal relatedSubmittal = await SubmittalRepository.Read(pending.EntityId, token).ConfigureAwait(false);
                    ProjectItemIdentifier entityIdentifier = new ProjectItemIdentifier(relatedSubmittal);
                    // Several local actions share one endpoint. Release posts to "Close".
                    // RejectAndRevise posts to "Reject" first and then to "CreateRevision" further
                    // down. Revise posts straight to "CreateRevision".
                    string backendAction = ((SubmittalWorkflowActionType)pending.WorkflowActionType) switch
                    {
                        SubmittalWorkflowActionType.issue => "Issue",
                        SubmittalWorkflowActionType.submit => "Submit",
                        SubmittalWorkflowActionType.forward => "Forward",
                        SubmittalWorkflowActionType.readyforreview => "ReadyForReview",
                        SubmittalWorkflowActionType.respond => "Respond",
                        SubmittalWorkflowActionType.approve => "Approve",
                        SubmittalWorkflowActionType.reject => "Reject",
                        SubmittalWorkflowActionType.close => "Close",
                        SubmittalWorkflowActionType.revise => "CreateRevision",
                        SubmittalWorkflowActionType.release => "Close",
                        SubmittalWorkflowActionType.rejectAndRevise => "Reject",
                        _ => throw new NotSupportedException($"{(SubmittalWorkflowActionType)pending.WorkflowActionType} is not supported for pushing"),
                    };

                    string requestUri = RequestUriBuilder.BuildEndpoint(entityIdentifier, backendAction);

                    SubmittalWorkflowActionDto dto = pending.MapToDto();
                    // Carbon copies, extra reviewers and extra approvers are stored separately and
                    // looked up by the action's ClientId.
                    List<WorkflowActionUpdateParticipant> ccs = await SubmittalWorkflowActionRepository.GetCCsByActionClientId(pending.ClientId, token).ConfigureAwait(false);
                    List<WorkflowActionUpdateParticipant> reviewers = await SubmittalWorkflowActionRepository.GetAdditionalReviewersByActionClientId(pending.ClientId, token).ConfigureAwait(false);
                    List<WorkflowActionUpdateParticipant> approvers = await SubmittalWorkflowActionRepository.GetAdditionalApproversByActionClientId(pending.ClientId, token).ConfigureAwait(false);
                    // An empty participant list leaves the DTO property null instead of an empty
                    // list. The assignment type is narrowed to short.
                    dto.ParticipantAssignments = ccs.Any() ? ccs.Select(x => new BaseAssignmentDto
                    {
                        Id = x.AssignmentId,
                        Type = (short)x.AssignmentType
                    }).ToList() : null;
                    dto.AdditionalApproverAssignments = approvers.Any() ? approvers.Select(x => new BaseAssignmentDto
                    {
                        Id = x.AssignmentId,
                        Type = (short)x.AssignmentType
                    }).ToList() : null;
                    dto.AdditionalReviewerAssignments = reviewers.Any() ? reviewers.Select(x => new BaseAssignmentDto
                    {
                        Id = x.AssignmentId,
                        Type = (short)x.AssignmentType
                    }).ToList() : null;

                    try
                    {
                        MobileResponse<ExpandedSubmittalDto> result = await RestService.Post<SubmittalWorkflowActionDto, MobileResponse<ExpandedSubmittalDto>>(requestUri, dto, token).ConfigureAwait(false);

                        if (!result.HasError)  // Success!
                        {
                            Logger.Log($"[SubmittalWorkflowAction.PUSH] Updating {result.Result} as {(SubmittalWorkflowActionType)pending.WorkflowActionType}");

                            // For rejectAndRevise, the first post goes to the Reject endpoint.
                            // After it succeeds, a second post with the same dto is sent to
                            // CreateRevision, and only that second response drives the local
                            // revision handling.
                            if (((SubmittalWorkflowActionType)pending.WorkflowActionType) == SubmittalWorkflowActionType.rejectAndRevise)
                            {
                                // The same DTO and the previous submittal's identifier are reused
                                // for the second post.
                                string createRevisionRequestUri = RequestUriBuilder.BuildEndpoint(entityIdentifier, "CreateRevision");
                                MobileResponse<ExpandedSubmittalDto> revisionResponse = await RestService.Post<SubmittalWorkflowActionDto, MobileResponse<ExpandedSubmittalDto>>(createRevisionRequestUri, dto, token).ConfigureAwait(false);
                                if (!revisionResponse.HasError)
                                {
                                    await ProcessRevisionSuccess(revisionResponse.Result, entityIdentifier, token).ConfigureAwait(false);
                                }
                                else
                                {
                                    // On failure, an error post-state event is published here as
                                    // well as by ProcessPushError.
                                    EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, entityIdentifier, false));
                                    await ProcessPushError(pending, entityIdentifier, token).ConfigureAwait(false);
                                }
                            }
                            else if (((SubmittalWorkflowActionType)pending.WorkflowActionType) == SubmittalWorkflowActionType.revise)
                            {
                                // For revise, the response to the CreateRevision post itself is
                                // the new revision.
                                await ProcessRevisionSuccess(result.Result, entityIdentifier, token).ConfigureAwait(false);
                            }
                            else
                            {
                                // For non-revision actions, the response is merged through the
                                // submittal service. Its SubmittalDto is then mapped to the local
                                // model and written with Update, and a success post-state event is
                                // published.
                                await SubmittalService.MergeSubmittalData(result.Result, token).ConfigureAwait(false);
                                var updatedSubmittal = TeamMapper.Instance.Map<Field.Models.Submittal>(result.Result?.SubmittalDto);
                                await SubmittalRepository.Update(updatedSubmittal, token).ConfigureAwait(false);
                                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, false, entityIdentifier, false));
                            }

                            // This runs whenever the first post succeeded, whichever branch ran
                            // above.
                            await Repository.DeleteItem(pending, token).ConfigureAwait(false);
                        }
                        else
                        {
                            // The action stays in the repository, but is marked as failed to send.
                            await ProcessPushError(pending, entityIdentifier, token).ConfigureAwait(false);
                        }
                    }
                    catch (ServerErrorException e)
                    {
                        // The server error is logged to telemetry first and then handled like any
                        // other failed post.
                        DralaRix.Telemetry.Telemetry.TrackException("[SubmittalWorkflowAction.PUSH]", e);
                        await ProcessPushError(pending, entityIdentifier, token).ConfigureAwait(false);
                    }
                }
                // The push reports Success even when some individual actions failed, because those
                // failures were handled inside the loop.
                return FinishPush(PushResultType.Success, "[SubmittalWorkflowAction.PUSH] Push complete!");
            }
            catch (Exception e)
            {
                return FinishPush(PushResultType.UnknownError, e.Message);
            }
        }

        /// <summary>
        /// Before merging and mapping, the new revision's DTO has its ClientId cleared, so the
        /// stored revision carries no client id. The new revision is upserted first. The previous
        /// submittal is then re-read by ItemId, marked as no longer current and Closed, and
        /// upserted. Finally a RevisionCreatedEvent is published with both identifiers.
        /// </summary>
        private async Task ProcessRevisionSuccess(ExpandedSubmittalDto expandedSubmittalDto, ProjectItemIdentifier previousSubmittalIdentifier, CancellationToken token)
        {
            // The revision creation has been successful on the server. The new revision has been added to local database.
            // Now, we should update local status of previous submittal.
            expandedSubmittalDto.SubmittalDto.ClientId = null;
            await SubmittalService.MergeSubmittalData(expandedSubmittalDto, token).ConfigureAwait(false);

            var newSubmittalRevision = TeamMapper.Instance.Map<Field.Models.Submittal>(expandedSubmittalDto.SubmittalDto);
            var newRevisionIdentifier = new ProjectItemIdentifier(newSubmittalRevision);
            await SubmittalRepository.Upsert(newSubmittalRevision, token).ConfigureAwait(false);

            var previousSubmittal = await SubmittalRepository.Read(previousSubmittalIdentifier.ItemId, token).ConfigureAwait(false);
            previousSubmittal.IsCurrentRevision = false;
            previousSubmittal.State = SubmittalState.Closed;
            await SubmittalRepository.Upsert(previousSubmittal, token).ConfigureAwait(false);

            EventAggregator.GetEvent<RevisionCreatedEvent>().Publish(new ProjectItemRevisionCreated(newRevisionIdentifier, previousSubmittalIdentifier, false));
        }

        /// <summary>
        /// Marks the action as failed, records a telemetry event, and publishes a post-state change
        /// whose second flag is true. The success path at 318 passes false for that flag.
        /// </summary>
        private async Task ProcessPushError(SubmittalWorkflowAction submittalWorkflowAction, ProjectItemIdentifier itemIdentifier, CancellationToken token)
        {
            await Repository.UpdateFailedToSend(submittalWorkflowAction, token).ConfigureAwait(false);
            DralaRix.Telemetry.Telemetry.TrackEvent("Common", nameof(ISubmittalWorkflowActionSyncProcessor), "PushError");
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, itemIdentifier, false));
        }

        protected override string GetRequestUri(object identifier)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
