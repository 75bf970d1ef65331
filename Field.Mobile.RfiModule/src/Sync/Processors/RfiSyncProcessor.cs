/*
 * Keeps RFI records in the local repositories and on the server in step, in both directions. Push
 * runs under a push lock: it reads RFIs pending send or pending delete, checks the connection,
 * then posts new RFIs grouped by project, puts updated ones, and deletes removed ones. Updates go
 * through a workflow endpoint when a stored workflow action exists. Server replies are mapped back
 * into the repositories, failures become team errors, and PostProjectItemEvent is published. Pull
 * works at two levels: a project pull fetches the RFI log and settings, and an item pull fetches
 * core data, responses, attachments, comments, related records and activity logs in a fixed order.
 * Each pull merges into its repository and publishes a sync event.
 */
using Common.Events;
using Newtonsoft.Json;
using Prism.Events;
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.DTOs.Relations;
using Field.Mobile.Common;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.RfiModule.Sync.Interfaces;
using Field.Models;
using Field.Models.PullQueryParams;
using Field.Models.RelationshipManagement;
using DralaRix.Telemetry;
using static Field.Mobile.Common.Sync.RequestUriBuilder;

namespace Field.Mobile.RfiModule.Sync.Processors
{
    /// <summary>
    /// handles fetching, pushing, and merging RFI domain data from and to the server
    /// </summary>
    public partial class RfiSyncProcessor : BaseSyncProcessor<IRfiRepository, Rfi>, IRfiSyncProcessor
    {
        #region Repositories

        /// <summary>
        /// Unity sets each [Dependency] property after construction, so the processor can only be
        /// used once the container has built it. None of these properties is checked for null
        /// anywhere below.
        /// </summary>
        [Dependency]
        public IResponseRepository ResponseRepository { get; set; }

        [Dependency]
        public IContactRepository ContactRepository { get; set; }

        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        [Dependency]
        public ICommentRepository CommentRepository { get; set; }

        [Dependency]
        public IActivityLogRepository ActivityLogRepository { get; set; }


        [Dependency]
        public IChangeLogRepository ChangeLogRepository { get; set; }

        [Dependency]
        public IActivityLogPropertyRepository ActivityLogPropertyRepository { get; set; }

        [Dependency]
        public IParticipantRepository ParticipantRepository { get; set; }

        [Dependency]
        public IProjectRepository ProjectRepository { get; set; }

        [Dependency]
        public IDocumentTypeRepository DocumentTypeRepository { get; set; }

        [Dependency]
        public IStatusCodeRepository StatusCodeRepository { get; set; }

        [Dependency]
        public ISpecSectionRepository SpecSectionRepository { get; set; }

        [Dependency]
        public IDrawingRepository DrawingRepository { get; set; }

        /// <summary>
        /// Holds per-item errors for failed sends. The success, not-found and delete paths clear an
        /// RFI's errors by its client id, and the error paths insert new ones.
        /// </summary>
        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public IWorkflowActionUpdateRepository WorkflowActionUpdateRepository { get; set; }

        [Dependency]
        public IWorkflowActionUpdateParticipantRepository WorkflowActionUpdateParticipantRepository { get; set; }

        [Dependency]
        public IRfiProjectSettingsRepository RfiProjectSettingsRepository { get; set; }

        [Dependency]
        public IRfiAdditionalResponderRepository RfiAdditionalResponderRepository { get; set; }

        [Dependency]
        public IRelatedRecordRepository RelatedRecordRepository { get; set; }

        [Dependency]
        public IRelationshipRepository RelationshipRepository { get; set; }

        [Dependency]
        public ICustomAnnotationRepository CustomAnnotationRepository { get; set; }

        [Dependency]
        public IDistributionGroupRepository DistributionGroupRepository { get; set; }

        /// <summary>
        /// Used only after a batch of new RFIs is posted. It starts the related-record and
        /// attachment processors' own pushes for records that were re-pointed at the new server
        /// ids.
        /// </summary>
        [Dependency]
        public ISyncManager SyncManager { get; set; }

        /// <summary>
        /// Used only while building pull query parameters, to turn organization ids in a list
        /// filter into organization names.
        /// </summary>
        [Dependency]
        public IEnterpriseService EnterpriseService { get; set; }

        #endregion

        #region Push

        /// <summary>
        /// non-recursive version that won't run concurrently with itself.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            // If another push already holds the lock, this request returns Success at once instead
            // of waiting. A skipped push can only be told apart from a finished one by its log
            // message.
            bool pushLockObtained = TryGetPushLock();
            if (!pushLockObtained)
            {
                return FinishPush(PushResultType.Success, "[RFI.PUSH] Push already running. Ignoring new push request.");
            }

            // Reached only after the lock is taken. The work itself runs inside
            // ReleasePushLockOnException.
            return await ReleasePushLockOnException(() => StartPushAsync(token));
        }

        /// <summary>
        /// Each exit passes through FinishPush with a result type and a message. The steps run in
        /// order: gather dirty records, stop if there are none, stop if offline, then push new,
        /// updated and deleted RFIs in that sequence.
        /// </summary>
        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[RFI.PUSH] Push starting...");

            // look for dirty records.
            List<Rfi> dirtyRfis = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            // Pending-delete records are read separately from pending-send ones, and a non-empty
            // list of either kind is enough to require a push.
            List<Rfi> deletedRfis = await Repository.GetAllRecordsPendingDelete(token).ConfigureAwait(false);
            bool pushRequired = dirtyRfis.Any()
                                || deletedRfis.Any();

            if (!pushRequired)
            {
                return FinishPush(PushResultType.Success, "[RFI.PUSH] No dirty records to push");
            }

            // check network state for connectivity.
            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);

            // Being offline is reported as Success rather than Error, so the records stay pending
            // for a later push.
            if (!isOnline)
            {
                return FinishPush(PushResultType.Success, "[RFI.PUSH] Offline. Push aborted.");
            }

            try
            {
                // RFIs with no server id (Id 0) are posted as new and the rest are put as updates.
                // New ones go first and deletes last. For example, dirty ids [0, 17, 0] give one
                // POST carrying two RFIs (if both are in one project) and one update.
                string newRfiError = await PushNewRfis(dirtyRfis.Where(x => x.Id == 0).ToList(), token);
                string updateRfiError = await PushUpdatedRfis(dirtyRfis.Where(x => x.Id != 0).ToList(), token);
                string deleteRfiError = await PushDeletedRfis(deletedRfis, token);

                // Only errors from the new and update steps change the outcome to Error. When both
                // exist, the new-RFI message is reported. The delete step's message does not enter
                // this check.
                if (newRfiError != null || updateRfiError != null)
                {
                    return FinishPush(PushResultType.Error,
                        newRfiError ?? updateRfiError);
                }

                return FinishPush(PushResultType.Completed, "[RFI.PUSH] Push complete!");
            }
            catch (OperationCanceledException e)
            {
                // Cancellation is not passed to LogException. It still publishes the post-state
                // event with the error flag set and returns Error with the exception message.
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true));
                return FinishPush(PushResultType.Error, e.Message);
            }
            catch (Exception e)
            {
                // Any other exception thrown during the three steps ends the whole push here. This
                // includes the NotImplementedException for an unhandled workflow state, and
                // non-server-error failures from the new-RFI POST.
                LogException(e);
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true));
                return FinishPush(PushResultType.Error, e.Message);
            }
        }

        /// <summary>
        /// Pushes Rfi updates to the server
        /// returns non-null string when errors are encountered during push
        /// </summary>
        private async Task<string> PushUpdatedRfis(List<Rfi> rfis, CancellationToken token)
        {
            // Each RFI is handled on its own. A failed network call is logged and the loop moves
            // on, so one bad record does not stop the rest. Only a missing local project stops the
            // loop early and returns a message.
            foreach (Rfi rfi in rfis)
            {
                Project project = await ProjectRepository.Read(rfi.ProjectId, token).ConfigureAwait(false);
                if (project == null)
                {
                    return $"[RFI.PUSH] Can't build a project identifier for project RFI {rfi.ProjectId}";
                }
                // The identifier combines the project and the RFI's server id. BuildEndpoint uses
                // it for the item path and for the workflow suffixes below.
                var rfiIdentifier = new ProjectItemIdentifier
                {
                    ProjectIdentifier = new ProjectIdentifier(project),
                    ItemId = rfi.Id,
                    ItemEntityType = WorkItemEntityType.Rfi
                };

                // A stored workflow action decides the route. With one, the RFI goes through a
                // workflow endpoint chosen by its state. Without one, only its data and
                // participants are put.
                WorkflowActionUpdate workflowAction = await WorkflowActionUpdateRepository
                    .GetByEntityId(rfi.Id, WorkItemEntityType.Rfi, token).ConfigureAwait(false);

                if (workflowAction != null)
                {
                    List<WorkflowActionUpdateParticipant> workflowParticipants = await WorkflowActionUpdateRepository
                        .GetParticipantsByEntityId(rfi.Id, WorkItemEntityType.Rfi, token).ConfigureAwait(false);

                    WorkflowActionDto workflowActionDto = WorkflowActionUpdate.MapToDto(workflowAction);
                    // Participants are sent as pairs of assignment id and numeric type. If the
                    // participant list is null, ParticipantAssignments stays null.
                    workflowActionDto.ParticipantAssignments = workflowParticipants
                        ?.Select(x => new AssignmentDto {Id = x.AssignmentId, Type = (short)x.AssignmentType})
                        .ToList();

                    // rfiDto is mapped from the local record before any call in this iteration.
                    // The Sent case therefore sends this snapshot even after its own update call
                    // has replaced the stored row.
                    var rfiDto = TeamMapper.Instance.Map<RfiDto>(rfi);

                    // The stored state is an integer cast to WorkflowState. AnswerMarked,
                    // Forwarded and Sent each call a different endpoint suffix on the same item
                    // path.
                    switch ((WorkflowState)workflowAction.WorkflowState)
                    {
                        case WorkflowState.AnswerMarked:
                            string answerUri = BuildEndpoint(rfiIdentifier, "markAsAnswered");

                            try
                            {
                                MobileResponse<RfiDto> answerResult =
                                    await RestService.Put<WorkflowActionDto, MobileResponse<RfiDto>>(answerUri, workflowActionDto, token)
                                        .ConfigureAwait(false);
                                // This uses the RfiDto overload of
                                // ProcessWorkflowStateChangeResult. Only the returned RFI is
                                // stored, and the workflow participant rows are not deleted.
                                await ProcessWorkflowStateChangeResult(answerResult, workflowAction, workflowParticipants,
                                    rfi, "MarkAsAnswered", token).ConfigureAwait(false);
                            }
                            catch (Exception e)
                            {
                                LogException(e);
                                continue;
                            }
                            break;
                        case WorkflowState.Forwarded:
                            string forwardUri = BuildEndpoint(rfiIdentifier, "forward");

                            try
                            {
                                MobileResponse<ExpandedRfiDto> forwardedRfiResult =
                                    await RestService.Put<WorkflowActionDto, MobileResponse<ExpandedRfiDto>>(forwardUri, workflowActionDto,
                                        token).ConfigureAwait(false);
                                // Forward returns an expanded DTO. Its overload merges contacts,
                                // participants and reference data, and also deletes the stored
                                // workflow participant rows.
                                await ProcessWorkflowStateChangeResult(forwardedRfiResult, workflowAction, workflowParticipants,
                                    rfi, "Forward", token).ConfigureAwait(false);
                            }
                            catch (Exception e)
                            {
                                LogException(e);
                                continue;
                            }
                            break;
                        case WorkflowState.Sent:
                            //first update the core data
                            string rfiUpdateUri = BuildEndpoint(rfiIdentifier);
                            // Sent takes two calls: the RFI data and participants are put first,
                            // then the send action. If the first put throws, continue skips both
                            // the result handling and the send, leaving the workflow action
                            // stored.
                            var rfiUpdateResult = new MobileResponse<RfiDto>();

                            try
                            {
                                List<Participant> participants = await ParticipantRepository
                                    .GetParticipantsByEntityClientId(rfi.ClientId, ParticipantEntityType.Rfi, token);

                                var expandedDto = new ExpandedRfiDto
                                {
                                    RfiDto = TeamMapper.Instance.Map<RfiDto>(rfi),
                                    RfiParticipantDtos = participants?.Select(Participant.MapToDto).ToList()
                                };
                                rfiUpdateResult =
                                    await RestService.Put<ExpandedRfiDto, MobileResponse<RfiDto>>(rfiUpdateUri, expandedDto, token).ConfigureAwait(true);
                            }
                            catch (Exception e)
                            {
                                LogException(e);
                                continue;
                            }

                            // Reached only when the update call returned a response.
                            await ProcessPushResult(rfiUpdateResult, "Rfi Update", token).ConfigureAwait(false);

                            // then send
                            string sendUri = BuildEndpoint(rfiIdentifier, "send");

                            try
                            {
                                // The send call carries the plain RfiDto without participants. The
                                // workflow action is deleted only if this call succeeds or reports
                                // Not Found.
                                MobileResponse<RfiDto> sendResult =
                                    await RestService.Put<RfiDto, MobileResponse<RfiDto>>(sendUri, rfiDto, token).ConfigureAwait(false);
                                await ProcessWorkflowStateChangeResult(sendResult, workflowAction, workflowParticipants,
                                    rfi, "Send", token).ConfigureAwait(false);
                            }
                            catch (Exception e)
                            {
                                LogException(e);
                                continue;
                            }

                            break;
                        default:
                            // Any other stored state throws out of the loop. This stops the
                            // remaining updates, and StartPushAsync catches it and reports Error.
                            throw new NotImplementedException(
                                "Currently only workflow states MarkAsAnswered, Forwarded, and Send are handled as puts");
                    }
                }
                else
                {
                    // With no workflow action, the RFI is put together with its participants, the
                    // same as the first step of the Sent case.
                    string rfiUpdateUri = BuildEndpoint(rfiIdentifier);
                    var rfiUpdateResult = new MobileResponse<RfiDto>();

                    try
                    {
                        List<Participant> participants = await ParticipantRepository
                            .GetParticipantsByEntityClientId(rfi.ClientId, ParticipantEntityType.Rfi, token);

                        var expandedDto = new ExpandedRfiDto
                        {
                            RfiDto = TeamMapper.Instance.Map<RfiDto>(rfi),
                            RfiParticipantDtos = participants?.Select(Participant.MapToDto).ToList()
                        };
                        rfiUpdateResult =
                            await RestService.Put<ExpandedRfiDto, MobileResponse<RfiDto>>(rfiUpdateUri, expandedDto, token).ConfigureAwait(false);
                    }
                    catch (Exception e)
                    {
                        LogException(e);
                        continue;
                    }

                    await ProcessPushResult(rfiUpdateResult, "Rfi Update", token).ConfigureAwait(false);

                }
            }

            // Null means no project lookup failed. Per-RFI network failures are only logged and
            // never produce a message.
            return null;
        }

        /// <summary>
        /// Posts RFIs that have never reached the server, one request per project.
        /// returns non-null string when errors are encountered during push
        /// </summary>
        private async Task<string> PushNewRfis(List<Rfi> rfis, CancellationToken token)
        {
            // Grouping by project gives each project one POST with all its new RFIs. For example,
            // new RFIs in projects 5, 5 and 9 give two requests: two DTOs for project 5 and one
            // for project 9. A missing project returns at once, so later groups stay unsent.
            foreach (IGrouping<int, Rfi> rfiGroup in rfis.GroupBy(rfi => rfi.ProjectId).ToList())
            {
                Project project = await ProjectRepository.Read(rfiGroup.Key, token).ConfigureAwait(false);
                if (project == null)
                {
                    return $"[RFI.PUSH] Can't build a project identifier for project RFI {rfiGroup.Key}";
                }

                // The endpoint is the project's rfis collection, not a per-item path, because
                // these RFIs have no server id yet.
                string requestUri = BuildEndpoint(new ProjectIdentifier(project), "rfis");

                var expandedDtos = new List<ExpandedRfiDto>();
                foreach (Rfi rfi in rfiGroup)
                {
                    List<Participant> participants = await ParticipantRepository
                        .GetParticipantsByEntityClientId(rfi.ClientId, ParticipantEntityType.Rfi, token).ConfigureAwait(false);

                    expandedDtos.Add(new ExpandedRfiDto
                    {
                        RfiDto = TeamMapper.Instance.Map<RfiDto>(rfi),
                        RfiParticipantDtos = participants?.Select(Participant.MapToDto).ToList()
                    });
                }

                Logger.Log($"[RFI.PUSH] Posting {expandedDtos.Count} for project {project.ProjectDescription}");

                try
                {
                    // The server returns one MobileResponse per posted DTO. Each is processed
                    // separately, so some RFIs can be stored as sent while others record team
                    // errors.
                    List<MobileResponse<RfiDto>> results = await RestService
                        .Post<List<ExpandedRfiDto>, List<MobileResponse<RfiDto>>>(requestUri, expandedDtos, token).ConfigureAwait(false);

                    bool hasAttachmentsToPush = false;
                    foreach (MobileResponse<RfiDto> result in results)
                    {
                        // The server echoes the client id, so records saved before the RFI had a
                        // server id are pointed at it before the RFI itself is replaced.
                        if (result.Result?.ClientId != null)
                        {
                            // The |= keeps the flag true once any RFI in the batch had pending
                            // attachments re-pointed. Later results without attachments cannot
                            // reset it.
                            hasAttachmentsToPush |= await UpdatePendingAttachmentsEntityId(result.Result.ClientId.Value, result.Result.Id, token).ConfigureAwait(false);
                            await UpdatePendingRelationshipsEntityId(result.Result.ClientId.Value, result.Result.Id, token).ConfigureAwait(false);
                            await UpdatePendingRelatedRecordsEntityId(result.Result.ClientId.Value, result.Result.Id, token).ConfigureAwait(false);
                        }

                        // This runs for every result, including ones without a client id, so
                        // failed results still reach ProcessPushError.
                        await ProcessPushResult(result, "posting", token).ConfigureAwait(false);
                    }

                    // The related-record processor is pushed after every batch that returns
                    // normally. The attachment processor is pushed only when at least one pending
                    // attachment was re-pointed.
                    await SyncManager.ProcessorPush(typeof(IRelatedRecordSyncProcessor)).ConfigureAwait(false);
                    if (hasAttachmentsToPush)
                    {
                        await SyncManager.ProcessorPush(typeof(IAttachmentSyncProcessor)).ConfigureAwait(false);
                    }
                }
                catch (ServerErrorException)
                {
                    // A server error fails the whole batch. Each DTO sent for this project is
                    // marked failed with a "Server Internal Error" team error, and the loop moves
                    // to the next project. Other exception types escape to StartPushAsync.
                    foreach (ExpandedRfiDto expandedDto in expandedDtos)
                    {
                        await ProcessServerError(expandedDto.RfiDto, token).ConfigureAwait(false);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Deletes RFIs marked for deletion; one that never reached the server is only removed
        /// locally. A server error keeps it pending for the next push.
        /// returns non-null string when errors are encountered during push
        /// </summary>
        private async Task<string> PushDeletedRfis(List<Rfi> rfis, CancellationToken token)
        {
            // Holds the latest server-error message. A later server error overwrites an earlier
            // one, and the value is returned only after every RFI has been tried.
            string error = null;
            foreach (Rfi rfi in rfis)
            {
                // Id 0 means the server never had this RFI, so no DELETE is sent and the record is
                // only removed locally.
                if (rfi.Id != 0)
                {
                    Project project = await ProjectRepository.Read(rfi.ProjectId, token).ConfigureAwait(false);
                    if (project == null)
                    {
                        return $"[RFI.PUSH] Can't build a project identifier for project RFI {rfi.ProjectId}";
                    }

                    var rfiIdentifier = new ProjectItemIdentifier(rfi.Id, rfi.ClientId, WorkItemEntityType.Rfi, new ProjectIdentifier(project));

                    try
                    {
                        MobileResponse<object> deleteResult = await RestService
                            .Delete<MobileResponse<object>>(BuildEndpoint(rfiIdentifier), token).ConfigureAwait(false);
                        // A Not Found reply counts as already deleted. Any other reported error is
                        // only logged, and execution falls through, so the local record is removed
                        // in both cases.
                        if (deleteResult.HasError && !deleteResult.ErrorMessage.Contains("Not Found"))
                        {
                            Logger.Log($"[RFI.PUSH] Error while deleting {rfi}: {deleteResult.ErrorMessage}");
                        }
                    }
                    catch (ServerErrorException)
                    {
                        // A ServerErrorException skips the local delete below. The RFI stays
                        // pending delete and is tried again on the next push.
                        error = $"[RFI.PUSH] Server Error while deleting {rfi}";
                        Logger.Log(error);
                        continue;
                    }
                }

                // The record is removed first, then its team errors are cleared by client id.
                await Repository.Delete(rfi, token).ConfigureAwait(false);
                await TeamErrorRepository.DeleteItemTeamErrors(rfi.ClientId, token).ConfigureAwait(false);
            }

            return error;
        }

        /// <summary>
        /// Moves attachments saved against the RFI's client id onto its new server id. For example,
        /// two pending attachments for client id G and server id 4512 get the Rfi identifier
        /// "4512", and the method returns true. A null or empty list returns false.
        /// </summary>
        private async Task<bool> UpdatePendingAttachmentsEntityId(Guid clientId, long newEntityId, CancellationToken token)
        {
            List<Attachment> pendingAttachments = await AttachmentRepository.GetAllAttachmentsPendingSendByItemClientId(clientId,
                AttachmentEntityType.Rfi, token).ConfigureAwait(false);

            if (pendingAttachments != null)
            {
                foreach (Attachment pendingAttachment in pendingAttachments)
                {
                    // Each pending attachment receives a dictionary holding only the Rfi entry,
                    // set to the new server id as a string.
                    pendingAttachment.SetEntityIdentifiers(new Dictionary<AttachmentEntityType, string>
                    {
                        {AttachmentEntityType.Rfi, newEntityId.ToString()}
                    });
                }

                // The changes are saved together after the loop, in one UpsertAll call.
                await AttachmentRepository.UpsertAll(pendingAttachments, token).ConfigureAwait(false);
            }

            return pendingAttachments != null && pendingAttachments.Any();
        }

        /// <summary>
        /// Only relationships whose related entity is an RFI with id 0 are updated, so ones that
        /// already have a server id are left alone. The upsert runs even when the filtered list is
        /// empty.
        /// </summary>
        private async Task UpdatePendingRelationshipsEntityId(Guid clientId, long newEntityId, CancellationToken token)
        {
            var pendingRelationships = (await RelationshipRepository.GetAllRelationshipsByRelatedEntityClientId(clientId, token))
                .Where(r => r.RelatedEntityId == 0 && r.RelatedEntityType == EntityType.RFI).ToList();

            foreach (Relationship pendingRelationship in pendingRelationships)
            {
                pendingRelationship.RelatedEntityId = newEntityId;
            }

            await RelationshipRepository.UpsertAll(pendingRelationships, token);
        }

        /// <summary>
        /// Related records saved before the RFI had a server id have a blank EntityId. They receive
        /// the new id as a string and are flagged pending send, before PushNewRfis starts the
        /// related-record processor's push.
        /// </summary>
        private async Task UpdatePendingRelatedRecordsEntityId(Guid clientId, long newEntityId, CancellationToken token)
        {
            var pendingRelatedRecords = (await RelatedRecordRepository.ReadRelatedRecordsForEntityByClientId(clientId, WorkItemEntityType.Rfi, true, token))
                .Where(rr => string.IsNullOrWhiteSpace(rr.EntityId)).ToList();

            foreach (RelatedRecord pendingRelatedRecord in pendingRelatedRecords)
            {
                pendingRelatedRecord.EntityId = newEntityId.ToString();
                pendingRelatedRecord.IsPendingSend = true;
            }

            await RelatedRecordRepository.UpsertAll(pendingRelatedRecords, token);
        }

        /// <summary>
        /// processes result of pushing workflow state changes to server.
        /// </summary>
        private async Task ProcessWorkflowStateChangeResult(MobileResponse<ExpandedRfiDto> result,
            WorkflowActionUpdate workflowAction, List<WorkflowActionUpdateParticipant> participants, Rfi changedRfi, string action, CancellationToken token)
        {
            // On success, the server's expanded RFI is merged first, then the workflow action and
            // its participant rows are deleted, then the RFI is marked sent. An error containing
            // "Not Found" drops the action and removes the RFI locally. Any other error records
            // team errors and keeps the action for the next push.
            if (!result.HasError)
            {
                await MergeRfiCoreData(result.Result, token);
                await WorkflowActionUpdateRepository.Delete(workflowAction, token);
                await WorkflowActionUpdateParticipantRepository.DeleteMany(participants, token);
                await ProcessPushSuccess(result.Result?.RfiDto, token);
            }
            else if (result.ErrorMessage.Contains("Not Found"))
            {
                await WorkflowActionUpdateRepository.Delete(workflowAction, token);
                await ProcessNotFoundError(changedRfi, token);
            }
            else
            {
                await ProcessPushError(result, action, token);
            }
        }

        /// <summary>
        /// processes result of pushing workflow state changes to server.
        /// </summary>
        private async Task ProcessWorkflowStateChangeResult(MobileResponse<RfiDto> result,
            WorkflowActionUpdate workflowAction, List<WorkflowActionUpdateParticipant> participants, Rfi changedRfi, string action, CancellationToken token)
        {
            // Same three branches as the expanded overload, but with no merge and no deletion of
            // participant rows, because the reply carries only the RFI.
            if (!result.HasError)
            {
                await WorkflowActionUpdateRepository.Delete(workflowAction, token);
                await ProcessPushSuccess(result.Result, token);
            }
            else if (result.ErrorMessage.Contains("Not Found"))
            {
                await WorkflowActionUpdateRepository.Delete(workflowAction, token);
                await ProcessNotFoundError(changedRfi, token);
            }
            else
            {
                await ProcessPushError(result, action, token);
            }
        }

        /// <summary>
        /// processes result of pushing rfi updates to server.
        /// </summary>
        private async Task ProcessPushResult(MobileResponse<RfiDto> result, string action, CancellationToken token)
        {
            // Shared by plain updates, the first put of the Sent case and new posts. The action
            // text appears only in the error log.
            if (!result.HasError)
            {
                await ProcessPushSuccess(result.Result, token);
            }
            else
            {
                await ProcessPushError(result, action, token);
            }
        }

        /// <summary>
        /// mark rfi as sent in local db.
        /// </summary>
        private async Task ProcessPushSuccess(RfiDto rfiResult, CancellationToken token)
        {
            Logger.Log($"[RFI.PUSH] Updating {rfiResult} as sent");

            // The server's DTO is mapped and passed to UpdateFromServer, so the local copy takes
            // the server's version, including its server id.
            var sentRfi = TeamMapper.Instance.Map<Rfi>(rfiResult);

            await Repository.UpdateFromServer(sentRfi, token).ConfigureAwait(false);
            await TeamErrorRepository.DeleteItemTeamErrors(sentRfi.ClientId, token).ConfigureAwait(false);

            // A missing client id becomes Guid.Empty. With this identifier, participant rows
            // stored against the RFI take on its server id.
            ProjectItemIdentifier identifier = new ProjectItemIdentifier(rfiResult.Id, rfiResult.ClientId.HasValue ? rfiResult.ClientId.Value : Guid.Empty, WorkItemEntityType.Rfi);

            await ParticipantRepository.UpdateParticipantsWithEntityId(identifier,
                    ParticipantEntityType.Rfi, token)
                .ConfigureAwait(false);
            // The second flag is false here and true on every error path in this file.
            EventAggregator.GetEvent<PostProjectItemEvent>()
                .Publish(new ProjectItemPostStateChanged(false, false, identifier));
        }

        /// <summary>
        /// processes non-success result of pushing new items to server.  updates the team errors.
        /// </summary>
        private async Task ProcessPushError<T>(MobileResponse<T> result, string action, CancellationToken token)
        {
            Logger.Log($"[RFI.PUSH] Errors from {action}");

            // With no team errors in the response, nothing is marked failed or stored, but
            // telemetry and the error event still fire.
            List<TeamErrorDto> serverErrors = result.TeamErrors.ToList();

            List<TeamError> errors = serverErrors.Select(TeamError.MapFromDto).ToList();

            if (errors.Any())
            {
                // Only the first error's ItemClientId is marked failed, even when the response
                // lists several errors. All of the errors are stored.
                Guid relatedRfiId = errors.First().ItemClientId;

                await Repository.UpdateFailedToSend(relatedRfiId, token).ConfigureAwait(false);

                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }

            Telemetry.TrackEvent(nameof(RfiModule), nameof(RfiSyncProcessor), "PushError");

            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true));
        }

        /// <summary>
        /// removes record from local db if the server sent a NOT FOUND error.
        /// </summary>
        private async Task ProcessNotFoundError(Rfi deletedRfi, CancellationToken token)
        {
            // The RFI and its team errors are removed, and the same non-error post event is
            // published as on a success.
            Logger.Log($"[RFI.PUSH] Updating {deletedRfi} as deleted");

            await Repository.Delete(deletedRfi, token);
            await TeamErrorRepository.DeleteItemTeamErrors(deletedRfi.ClientId, token).ConfigureAwait(false);

            ProjectItemIdentifier identifier = new ProjectItemIdentifier(deletedRfi.Id,
                deletedRfi.ClientId, WorkItemEntityType.Rfi);
            EventAggregator.GetEvent<PostProjectItemEvent>()
                .Publish(new ProjectItemPostStateChanged(false, false, identifier));
        }

        /// <summary>
        /// handles 500 errors
        /// </summary>
        private async Task ProcessServerError(RfiDto rfiDto, CancellationToken token)
        {
            Logger.Log("[RFI.PUSH] Server Error");

            // The DTO must carry a client id, because .Value throws without one. The team error
            // uses that client id both as its own id and as the item id.
            Guid rfiClientId = rfiDto.ClientId.Value;

            await Repository.UpdateFailedToSend(rfiClientId, token).ConfigureAwait(false);

            var errors = new List<TeamError>
            {
                new TeamError {ClientId = rfiClientId, ItemClientId = rfiClientId, Message = "Server Internal Error"}
            };

            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);

            ProjectItemIdentifier identifier = new ProjectItemIdentifier(rfiDto.Id, rfiClientId,
                WorkItemEntityType.Rfi);
            EventAggregator.GetEvent<PostProjectItemEvent>()
                .Publish(new ProjectItemPostStateChanged(false, true, identifier));
        }
        
        /// <summary>
        /// Pending-send RFIs come first and RFIs with a send error are appended after them. Each is
        /// turned into a SyncingEntity by CreateSyncingEntityFromRfi.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            List<Rfi> pendingRfis = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            List<Rfi> erroredRfis = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);

            var syncingRfis = pendingRfis.Select(CreateSyncingEntityFromRfi).ToList();
            syncingRfis.AddRange(erroredRfis.Select(CreateSyncingEntityFromRfi));

            return syncingRfis;
        }

        private SyncingEntity CreateSyncingEntityFromRfi(Rfi rfi)
        {
            return new SyncingEntity(rfi, rfi.Id, rfi.Subject, SyncableEntityType.Rfi, rfi.Id, rfi.ClientId, WorkItemEntityType.Rfi, rfi.EnterpriseId);
        }

        #endregion

        #region Pull

        /// <summary>
        /// The parameter must be a ProjectIdentifier, because the explicit cast fails otherwise. An
        /// empty identifier skips the pull. The log is pulled before the settings, and an exception
        /// in the log pull leaves the settings unpulled.
        /// </summary>
        public override async Task Pull(bool userRequested, object parameter, CancellationToken token)
        {
            var projectIdentifier = (ProjectIdentifier) parameter;
            if (projectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                Logger.Log($"[RfiSyncProcessor.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");

                return;
            }

            // pull rfi log
            await PullRfiLog(projectIdentifier, userRequested, token);

            // pull rfi table settings/columns
            await PullRfiProjectSettings(projectIdentifier, userRequested, token);
        }

        /// <summary>
        /// Gives the base URI for the project RFI log. PullRfiLog appends the query string to it.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            var projectIdentifier = (ProjectIdentifier) identifier;
            return BuildEndpoint(projectIdentifier, "rfis");
        }

        /// <summary>
        /// Null params give an empty string. Otherwise the keys are joined with "&amp;" after a
        /// "?". For example, Skip 20, Top 10, no search and no filter give
        /// "?skip=20&amp;top=10&amp;orderBy=&lt;column&gt;&amp;isDescendingOrderBy=False&amp;dateFilterType=&lt;None
        /// value&gt;". C# writes the bool as "False", and a search of "pump room" adds
        /// "subjectQuery=pump+room".
        /// </summary>
        private async Task<string> GetRequestQueryParams(PaginatedPullQueryParams<RfiListFilter> rfiPullSearchParams)
        {
            if (rfiPullSearchParams == null) return "";

            var queryParams = new List<string>();

            queryParams.Add($"skip={rfiPullSearchParams.Skip}");
            queryParams.Add($"top={rfiPullSearchParams.Top}");
            queryParams.Add("orderBy=" + EnumConverter.SortOptionToTableColumnString(rfiPullSearchParams.Sort));
            queryParams.Add($"isDescendingOrderBy={rfiPullSearchParams.IsDescendingingSort}");
            if (!string.IsNullOrEmpty(rfiPullSearchParams.Search))
                queryParams.Add("subjectQuery=" + System.Web.HttpUtility.UrlEncode(rfiPullSearchParams.Search));

            RfiListFilter filter = rfiPullSearchParams.EntityFilter;
            if (filter != null)
            {
                // Each state, type and organization becomes its own repeated key. For example,
                // types 3 and 8 add typeFilter=3&typeFilter=8, and states are sent as their
                // integer values.
                foreach (var state in filter?.States ?? new List<WorkflowState>())
                {
                    queryParams.Add($"stateFilter={(int) state}");
                }

                foreach (var type in filter?.Types ?? new List<long>())
                {
                    queryParams.Add($"typeFilter={type}");
                }

                foreach (var organizationId in filter?.Organizations ?? new List<int>())
                {
                    // Each organization id costs one awaited lookup. The URL-encoded name is sent,
                    // not the id.
                    Organization organization = await EnterpriseService.GetOrganizationById(organizationId);
                    queryParams.Add("organizationNameFilters=" + System.Web.HttpUtility.UrlEncode(organization.OrganizationName));
                }

                if (filter.DueDate != null)
                {
                    queryParams.Add("dateFilter=" + QueryParamHelper.DueDateFilter(filter.DueDate.FilterType,
                        filter.DueDate.FromDate, filter.DueDate.ToDate));
                }
            }
            else
            {
                // With no filter, an explicit None date-filter type is sent in place of any filter
                // keys.
                queryParams.Add($"dateFilterType={(int)Field.Models.Enums.DateFilterType.None}");
            }

            string queryParamsString = string.Join("&", queryParams);
            return "?" + queryParamsString;
        }

        /// <summary>
        /// fetches and merges RFI list from the server
        /// returns the entireRemoteCount that the backend returns
        /// </summary>
        /// <returns></returns>
        public async Task<int> PullRfiLog(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token,
            PaginatedPullQueryParams<RfiListFilter> searchParams = null)
        {
            // A null searchParams gives an empty query string. That same null also marks this as a
            // full, non-paginated pull further down.
            string requestQueryParams = await GetRequestQueryParams(searchParams);
            string requestUri = GetRequestUri(projectIdentifier) + requestQueryParams;
            SyncIdentifier<EntitiesAndEntireRemoteCount<ExpandedRfiDto>> result = await TryFetchRemoteEntities<EntitiesAndEntireRemoteCount<ExpandedRfiDto>>(requestUri,
                    "Rfi Log", AppSettingService.SyncDelay.ProjectRfiSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            // Local RFIs are read before the failure check because the unauthorized branch needs
            // them to delete.
            var localProjectRfis = await Repository.ReadAllRfisForProject(projectIdentifier.ProjectId, token)
                .ConfigureAwait(false);

            // Any failure key returns 0 without merging. UnAuthorized also deletes every local RFI
            // of the project and publishes SyncFailedEvent for the project's RFI list.
            if (result.Key != FailedSyncKey.None)
            {
                if (result.Key == FailedSyncKey.UnAuthorized)
                {
                    foreach (Rfi rfi in localProjectRfis)
                    {
                        await Repository.Delete(rfi, token).ConfigureAwait(false);
                    }

                    EventAggregator.GetEvent<SyncFailedEvent<ProjectEntityListIdentifier>>().Publish(
                        new ProjectEntityListIdentifier(projectIdentifier, WorkItemEntityType.Rfi));
                }

                Logger.Log($"Unsuccessful fetch for project {projectIdentifier.ProjectId} RfiLog");
                return 0;
            }

            EntitiesAndEntireRemoteCount<ExpandedRfiDto> results = result.Result;

             // A success key with a null body also returns 0 without touching local data.
             if (results == null)
            {
                Logger.Log($"Not merging results from Project RFI fetch since exception was thrown");
                return 0;
            }

            List<ExpandedRfiDto> expandedRfis = results.Entities.ToList();

            var remoteContacts = new List<Contact>();
            var remoteDistributionGroups = new List<DistributionGroup>();
            var remoteParticipants = new List<Participant>();
            var remoteAdditionalResponders = new List<RfiAdditionalResponder>();
            var remoteDocumentTypes = new List<DocumentType>();

            // The local participants and additional responders for the whole project are read
            // once. The merges below then compare them with the pooled remote lists.
            List<Participant> localProjectRfiParticipants = await ParticipantRepository
                .GetRfiParticipantsForProject(projectIdentifier, token)
                .ConfigureAwait(false);
            List<RfiAdditionalResponder> localProjectRfiAdditionalResponders = await RfiAdditionalResponderRepository
                .GetAdditionalRespondersForProject(projectIdentifier.ProjectId, token)
                .ConfigureAwait(false);

            // Contacts, distribution groups, participants, responders and document types from
            // every RFI are pooled, so each repository is written once per pull instead of once
            // per RFI.
            foreach (ExpandedRfiDto dto in expandedRfis)
            {
                List<Contact> contacts = dto.ContactDtos?.Select(Contact.MapFromDto).ToList() ??
                                         new List<Contact>();
                remoteContacts.AddRange(contacts);

                List<DistributionGroup> distributionGroups = dto.DistributionGroups?.Select(DistributionGroup.MapFromDto)
                                                                 .ToList() ??
                                                             new List<DistributionGroup>();
                remoteDistributionGroups.AddRange(distributionGroups);

                List<Participant> participants = dto.RfiParticipantDtos?.Select(Participant.MapFromDto).ToList() ??
                                                 new List<Participant>();
                remoteParticipants.AddRange(participants);

                List<RfiAdditionalResponder> additionalResponders = dto.AdditionalResponderDtos
                                                                        ?.Select(RfiAdditionalResponder.MapFromDto)
                                                                        .ToList()
                                                                    ?? new List<RfiAdditionalResponder>();
                remoteAdditionalResponders.AddRange(additionalResponders);
                
                if (dto.DocumentTypeDto != null)
                {
                    // CategoryCode is forced to "RFI" before mapping, the same as in
                    // MergeRfiCoreData.
                    dto.DocumentTypeDto.CategoryCode = "RFI";
                    remoteDocumentTypes.Add(DocumentType.MapFromDto(dto.DocumentTypeDto));
                }
            }

            // Distinct relies on each model type's own equality, so duplicates shared by several
            // RFIs collapse only as far as that equality treats them as equal.
            List<Contact> distinctContacts = remoteContacts.Distinct().ToList();
            List<DistributionGroup> distinctDistributionGroups = remoteDistributionGroups.Distinct().ToList();
            List<DocumentType> distinctDocTypes = remoteDocumentTypes.Distinct().ToList();

            // Reference data is upserted before the participant, responder and RFI merges run.
            await ContactRepository.UpsertAll(distinctContacts, token)
                .ConfigureAwait(false);
            await DistributionGroupRepository.UpsertAll(distinctDistributionGroups, token)
                .ConfigureAwait(false);
            await DocumentTypeRepository.UpsertAll(distinctDocTypes, token)
                .ConfigureAwait(false);

            // isPaginatedPull is passed to every SimpleMergePerformant call. Only a full pull
            // publishes RfiSyncSuccessfulEvent, and a paginated page does not.
            bool isPaginatedPull = searchParams != null;
            string participantsMergeMessage = await ParticipantRepository
                .SimpleMergePerformant(localProjectRfiParticipants, remoteParticipants, token, isPaginatedPull)
                .ConfigureAwait(false);
            Logger.Log(participantsMergeMessage);

            string additionalRespondersMergeMessage = await RfiAdditionalResponderRepository
                .SimpleMergePerformant(localProjectRfiAdditionalResponders, remoteAdditionalResponders, token, isPaginatedPull)
                .ConfigureAwait(false);
            Logger.Log(additionalRespondersMergeMessage);

            List<Rfi> remoteProjectRfis =
                expandedRfis.Select(expandedRfi => TeamMapper.Instance.Map<Rfi>(expandedRfi.RfiDto))
                    .ToList();

            string rfiMergeMessage = await Repository.SimpleMergePerformant(localProjectRfis, remoteProjectRfis, token, isPaginatedPull)
                .ConfigureAwait(false);
            Logger.Log(rfiMergeMessage);

            if (!isPaginatedPull)
                EventAggregator.GetEvent<RfiSyncSuccessfulEvent>()
                    .Publish(RfiSyncKey.Rfis);

            // Returns the server's total count, not the number merged. For example, a page of 10
            // RFIs out of 245 returns 245.
            return results.EntireRemoteCount;
        }

        private async Task PullRfiProjectSettings(ProjectIdentifier projectIdentifier,
            bool userRequested,
            CancellationToken token)
        {
            // Settings come from a separate project endpoint, with their own sync delay setting.
            string requestUri = BuildEndpoint(projectIdentifier, "rfisettings");

            SyncIdentifier<ExpandedRfiProjectSettingsDto> settingsResponse = await TryFetchRemoteEntities<ExpandedRfiProjectSettingsDto>(requestUri,
                    "Rfi Project Settings", AppSettingService.SyncDelay.ProjectSettingsSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            // Only the body is checked here, not the failure key, so any failure with a null body
            // just logs and returns.
            ExpandedRfiProjectSettingsDto settingsResult = settingsResponse.Result;

            if (settingsResult == null)
            {
                Logger.Log("Not merging results from project settings fetch since exception was thrown");
                return;
            }

            // The single settings DTO is wrapped in a one-item list to fit the merge method, and a
            // ProjectSyncSuccessfulEvent follows.
            await RfiProjectSettingsRepository
                .MergeExpandedRfiProjectSettingsDtos(new List<ExpandedRfiProjectSettingsDto> {settingsResult}, token)
                .ConfigureAwait(false);

            EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(ProjectSyncKey.Settings);
        }

        /// <summary>
        /// Pull Rfi and all related calls.
        /// </summary>
        /// <param name="rfiIdentifier"></param>
        /// <param name="userRequested">Determines if this was pulled by the user</param>
        /// <param name="token"></param>
        public async Task PullItem(ProjectItemIdentifier rfiIdentifier, bool userRequested, CancellationToken token)
        {
            // An ItemId of 0 publishes NotSyncingEvent before throwing ArgumentException, so
            // listeners are told even though the caller gets an exception.
            if (rfiIdentifier.ItemId == 0)
            {
                EventAggregator.GetEvent<NotSyncingEvent>().Publish();
                throw new ArgumentException("RfiId is 0");
            }


            // The steps run one after another with core data first. An exception in one step stops
            // the later ones. Related records take no userRequested flag.
            await PullCoreDataAsync(rfiIdentifier, userRequested, token).ConfigureAwait(false);
            await PullResponses(rfiIdentifier, userRequested, token).ConfigureAwait(false);
            await PullAttachments(rfiIdentifier, userRequested, token).ConfigureAwait(false);
            await PullComments(rfiIdentifier, userRequested, token).ConfigureAwait(false);
            await PullRelatedRecords(rfiIdentifier, token).ConfigureAwait(false);
            await PullHighlightActivityLogs(rfiIdentifier, userRequested, token).ConfigureAwait(false);
        }


        /// <summary>
        /// Checks if Item has pending or error and processes fetch result from Item Core Data pull request
        /// </summary>
        /// <param name="rfiIdentifier">Identifier of item</param>
        /// <param name="userRequested">Determines if this was pulled by the user</param>
        /// <param name="token"></param>
        private async Task PullCoreDataAsync(ProjectItemIdentifier rfiIdentifier, bool userRequested,
            CancellationToken token)
        {
            Rfi rfi = await Repository.ReadExpandedRfi(rfiIdentifier, token).ConfigureAwait(false);

            // A local copy that is pending, errored or pending delete skips the pull, so the
            // server version does not overwrite unsent local changes. A missing local RFI does not
            // block the pull.
            if (rfi != null && (rfi.HasErrorOrPending || rfi.IsPendingDelete)) return;

            string requestUri = BuildEndpoint(rfiIdentifier);

            SyncIdentifier<ExpandedRfiDto> response = await TryFetchRemoteEntities<ExpandedRfiDto>(requestUri, $"RFI Core Data",
                    AppSettingService.SyncDelay.RfiCoreSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            ExpandedRfiDto result = response.Result;

            // NotifyIfErrorOccured is called before the null check, so failures are reported even
            // when the merge is skipped.
            bool hasError = NotifyIfErrorOccured<ProjectItemIdentifier>(response.Key, rfiIdentifier,
                $"rfi {rfiIdentifier.ItemId}", userRequested);
            // ignore update when site is unavailable
            if (result == null || hasError)
            {
                Logger.Log($"Not merging results from rfi core data ({rfiIdentifier.ItemId}) fetch since exception was thrown");
                return;
            }

            await MergeRfiCoreData(result, token).ConfigureAwait(false);
            EventAggregator.GetEvent<RfiSyncSuccessfulEvent>().Publish(RfiSyncKey.CoreData);
        }

        /// <summary>
        /// Merges RFI Core Data with what is stored in the database
        /// </summary>
        /// <param name="fetchResult">Item with newly fetched data from server</param>
        /// <param name="token"></param>
        private async Task MergeRfiCoreData(ExpandedRfiDto fetchResult, CancellationToken token)
        {
            // Called by PullCoreDataAsync and by the expanded workflow result. RfiParticipantDtos
            // and AdditionalResponderDtos are enumerated without a null check, so the DTO must
            // carry both lists.
            Logger.Log($"Starting merge for rfi {fetchResult.RfiDto}");

            await ContactRepository.MergeDtos(fetchResult.ContactDtos, token).ConfigureAwait(false);

            List<Participant> participants = fetchResult.RfiParticipantDtos
                .Select(Participant.MapFromDto).ToList();

            // The identifier carries only the client id and server id, with a missing client id
            // becoming Guid.Empty. Participants and additional responders are merged against it.
            var identifier = new ProjectItemIdentifier
            {
                ItemClientId = fetchResult.RfiDto.ClientId.HasValue
                    ? fetchResult.RfiDto.ClientId.Value
                    : Guid.Empty,
                ItemId = fetchResult.RfiDto.Id
            };
            await ParticipantRepository.Merge(participants, identifier, ParticipantEntityType.Rfi,
                token).ConfigureAwait(false);

            // The upserts are awaited one by one, so they finish before the merge below continues.
            if (fetchResult.DistributionGroups != null)
            {
                foreach (var x in fetchResult.DistributionGroups)
                {
                    DistributionGroup distributionGroup = DistributionGroup.MapFromDto(x);
                    await DistributionGroupRepository.Upsert(distributionGroup, token).ConfigureAwait(false);
                }
            }

            List<RfiAdditionalResponder> additionalResponders = fetchResult.AdditionalResponderDtos
                .Select(RfiAdditionalResponder.MapFromDto).ToList();
            
            await RfiAdditionalResponderRepository.Merge(additionalResponders, identifier, token).ConfigureAwait(false);

            if (fetchResult.ProjectDto != null)
            {
                await ProjectRepository.Upsert(Project.MapFromDto(fetchResult.ProjectDto), token).ConfigureAwait(false);
            }

            if (fetchResult.DocumentTypeDto != null)
            {
                fetchResult.DocumentTypeDto.CategoryCode = "RFI";
                await DocumentTypeRepository
                    .Upsert(DocumentType.MapFromDto(fetchResult.DocumentTypeDto), token)
                    .ConfigureAwait(false);
            }

            if (fetchResult.StatusCodeDto != null)
            {
                await StatusCodeRepository.Upsert(StatusCode.MapFromDto(fetchResult.StatusCodeDto), token)
                    .ConfigureAwait(false);
            }

            if (fetchResult.SpecSectionDto != null)
            {
                await SpecSectionRepository.Upsert(SpecSection.MapFromDto(fetchResult.SpecSectionDto), token)
                    .ConfigureAwait(false);
            }

            // The RFI row is upserted last, after its contacts, participants, groups, responders
            // and reference data.
            Rfi rfi = TeamMapper.Instance.Map<Rfi>(fetchResult.RfiDto);
            await Repository.Upsert(rfi, token).ConfigureAwait(false);

            Logger.Log($"Finished merge for rfi {fetchResult.RfiDto}");
        }
        
        /// <summary>
        /// Responses are fetched for the item and merged against local responses read by the RFI's
        /// server id.
        /// </summary>
        private async Task PullResponses(ProjectItemIdentifier rfiIdentifier, bool userRequested,
            CancellationToken token)
        {
            string requestUri = BuildEndpoint(rfiIdentifier, "responses");

            SyncIdentifier<List<ResponseDto>> response = await TryFetchRemoteEntities<List<ResponseDto>>(requestUri, "RFI Responses",
                    AppSettingService.SyncDelay.RfiResponsesSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            List<ResponseDto> result = response.Result;

            if (result == null)
            {
                Logger.Log($"Not merging results from rfi responses ({rfiIdentifier.ItemId}) fetch since exception was thrown");
                return;
            }

            // Responses pending send are left out of the local side given to SimpleMerge, so the
            // merge sees only responses already synced.
            List<Response> localList =
                await ResponseRepository.ReadRfiResponses(rfiIdentifier.ItemId, token).ConfigureAwait(false);
            // do not update an item being updated.
            List<Response> nonPendingResponses = localList.Where(r => !r.IsPendingSend).ToList();
            var responses = result
                .Select(Response.MapFromDto)
                .ToList();

            string mergeResultMsg =
                await ResponseRepository.SimpleMerge(nonPendingResponses, responses, token).ConfigureAwait(false);
            Logger.Log(mergeResultMsg);
            EventAggregator.GetEvent<RfiSyncSuccessfulEvent>().Publish(RfiSyncKey.Responses);
        }

        private async Task PullAttachments(ProjectItemIdentifier itemIdentifier, bool userRequested,
            CancellationToken token)
        {
            // If any attachment for this RFI is still pending send, or the repository returns
            // null, the whole pull is skipped and no request is made.
            List<Attachment> attachmentsPending = await AttachmentRepository
                .GetAllAttachmentsPendingSendByEntityId(itemIdentifier.ItemId, AttachmentEntityType.Rfi, token);

            if (attachmentsPending == null || attachmentsPending.Any())
                return;

            string requestUri = BuildEndpoint(itemIdentifier, "attachments");

            SyncIdentifier<List<AttachmentDto>> response = await TryFetchRemoteEntities<List<AttachmentDto>>(requestUri,
                    "RFI Attachments",
                    AppSettingService.SyncDelay.RfiAttachmentsSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            List<AttachmentDto> result = response.Result;

            if (result == null)
            {
                Logger.Log(
                    $"Not merging results from rfi attachments ({itemIdentifier.ItemId}) fetch since exception was thrown");
                return;
            }

            List<Attachment> localList = await AttachmentRepository
                .ReadAttachments(itemIdentifier, AttachmentEntityType.Rfi, token)
                .ConfigureAwait(false);
            // Each fetched attachment is mapped with the RFI's client id taken from the
            // identifier.
            List<Attachment> attachments = result
                .Select(x => Attachment.MapFromDto(x, itemIdentifier.ItemClientId))
                .ToList();

            string mergeResultMsg =
                await AttachmentRepository.SimpleMerge(localList, attachments, token).ConfigureAwait(false);
            Logger.Log(mergeResultMsg);
            EventAggregator.GetEvent<RfiSyncSuccessfulEvent>().Publish(RfiSyncKey.Attachments);
        }

        /// <summary>
        /// Activity logs are only upserted, one awaited call at a time, with no merge step. Local
        /// logs the server no longer returns are not removed here.
        /// </summary>
        public async Task PullHighlightActivityLogs(ProjectItemIdentifier rfiIdentifier, bool userRequested,
            CancellationToken token)
        {
            string requestUri = BuildEndpoint(rfiIdentifier, "highlightActivityLogs");
            SyncIdentifier<List<ActivityLogDto>> response = await TryFetchRemoteEntities<List<ActivityLogDto>>(requestUri,
                    $"Rfi HighlightActivityLogs",
                    AppSettingService.SyncDelay.ActivityLogsSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            List<ActivityLogDto> result = response.Result;
            if (result == null)
            {
                Logger.Log(
                    $"Not Merging results from submittal HighlightActivityLogs ({rfiIdentifier.ItemId}) fetch because exception was thrown");
                return;
            }

            // Pull the activity log properties out from the ActivityLogs and Upsert those first
            var activityLogPropertiesList = new List<ActivityLogProperty>();
            // Properties from all logs are gathered into one list and upserted before the logs.
            // Properties must be non-null on each DTO, because Select is called on it directly.
            foreach (ActivityLogDto r in result)
            {
                List<ActivityLogProperty> activityLogProperties = r.Properties
                    .Select(ActivityLogProperty.MapFromDto).ToList();
                activityLogPropertiesList = activityLogPropertiesList.Concat(activityLogProperties).ToList();
            }

            foreach (ActivityLogProperty a in activityLogPropertiesList)
            {
                await ActivityLogPropertyRepository.Upsert(a, token);
            }

            List<ActivityLog> activityLogs = result
                .Select(ActivityLog.MapFromDto)
                .ToList();

            foreach (ActivityLog a in activityLogs)
            {
                await ActivityLogRepository.Upsert(a, token);
            }

            EventAggregator.GetEvent<RfiSyncSuccessfulEvent>()
                .Publish(RfiSyncKey.HighlightActivityLogs);
        }

        /// <summary>
        /// Comments arrive as a list together with their contacts. MergeCommentsAsync stores both
        /// before the sync event is published.
        /// </summary>
        private async Task PullComments(ProjectItemIdentifier rfiIdentifier, bool userRequested,
            CancellationToken token)
        {
            string requestUri = BuildEndpoint(rfiIdentifier, "comments");
            SyncIdentifier<ExpandedCommentListDto> response = await TryFetchRemoteEntities<ExpandedCommentListDto>(requestUri,
                    "RFI Comments",
                    AppSettingService.SyncDelay.RfiCommentsSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            ExpandedCommentListDto result = response.Result;

            if (result == null)
            {
                Logger.Log($"Not merging results from rfi comments ({rfiIdentifier.ItemId}) fetch since exception was thrown");
                return;
            }

            // merge the Contacts and Comments
            await MergeCommentsAsync(rfiIdentifier.ItemId, result, token).ConfigureAwait(false);
            EventAggregator.GetEvent<RfiSyncSuccessfulEvent>().Publish(RfiSyncKey.Comments);
        }

        /// <summary>
        /// Contacts are merged before comments. The local comments are read by the RFI's server id
        /// and then merged with the fetched ones.
        /// </summary>
        private async Task MergeCommentsAsync(long rfiId, ExpandedCommentListDto fetchResult, CancellationToken token)
        {
            await ContactRepository.MergeDtos(fetchResult.Contacts, token).ConfigureAwait(false);

            List<Comment> localComments = await CommentRepository
                .ReadComments(rfiId, CommentEntityType.Rfi, token).ConfigureAwait(false);
            IEnumerable<Comment> commentResults = fetchResult.Comments.Select(Comment.MapFromDto);

            string commentsMergeResultMsg =
                await CommentRepository.SimpleMerge(localComments, commentResults.ToList(), token)
                    .ConfigureAwait(false);
            Logger.Log(commentsMergeResultMsg);
        }
        
        /// <summary>
        /// Unlike the other pulls, this posts directly through RestService, with no
        /// TryFetchRemoteEntities and no sync delay, to a non-item endpoint. The RFI is identified
        /// in the body by enterprise, business unit, project, item id and entity type number.
        /// </summary>
        private async Task PullRelatedRecords(ProjectItemIdentifier rfiIdentifier,
            CancellationToken token)
        {
            var relatedEntityRequest = new RelatedEntityRequestDto
            {
                BusinessUnitId = rfiIdentifier.BusinessUnitId,
                EnterpriseId = rfiIdentifier.EnterpriseId,
                EntityId = rfiIdentifier.ItemId.ToString(),
                EntityTypeId = ((int)WorkItemEntityType.Rfi).ToString(),
                ProjectId = rfiIdentifier.ProjectId
            };

            string requestUri = BuildEndpoint("relations", "RelatedEntities");

            MobileResponse<RelatedEntitiesDto> response =
                await RestService.Post<RelatedEntityRequestDto, MobileResponse<RelatedEntitiesDto>>(requestUri, relatedEntityRequest, token).ConfigureAwait(false);
            RelatedEntitiesDto result = response?.Result;

            // ignore update when site is unavailable
            if (result == null)
            {
                // A null response counts as an error and stops the method. A response with no
                // error but a null result becomes an empty list, so the merge runs against no
                // remote records.
                if (response == null)
                    response = new MobileResponse<RelatedEntitiesDto> { HasError = true };

                if (response.HasError)
                {
                    Logger.Log(
                        $"Not merging results from submittal related records ({rfiIdentifier.ItemId}) fetch since exception was thrown");
                    return;
                }

                result = new RelatedEntitiesDto { RelatedEntities = new List<RelatedEntityDto>() };
            }

            // Local related records are read with the RFI's server id as a string, the same key
            // used to map the remote records.
            List<RelatedRecord> localRecords = await RelatedRecordRepository.
                ReadRelatedRecordsForEntity(rfiIdentifier.ItemId.ToString(), WorkItemEntityType.Rfi, true, token)
                .ConfigureAwait(false);
            List<RelatedRecord> remoteRecords = result.RelatedEntities.Select(dto =>
                        RelatedRecord.MapFromDto(rfiIdentifier.ItemId.ToString(), (int)WorkItemEntityType.Rfi, dto))
                    .ToList();

            string mergeResult =
                await RelatedRecordRepository.SimpleMerge(localRecords, remoteRecords, token).ConfigureAwait(false);
            Logger.Log(mergeResult);
            EventAggregator.GetEvent<RfiSyncSuccessfulEvent>().Publish(RfiSyncKey.RelatedRecords);
        }
        #endregion

        /// <summary>
        /// determines whether or not a push request is even necessary.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            // Only pending-send records count here. Pending deletes are not checked, unlike in
            // StartPushAsync.
            List<Rfi> dirtyRfis = await Repository.GetAllRecordsPendingSend(token);

            return dirtyRfis.Any();
        }
    }
}
