/*
 * Keeps the device's submittals in step with the server in both directions. A push gathers records
 * pending send or delete and sends new ones as one POST per project, changed ones as one PUT each,
 * and deletions one at a time, then stores each server reply and any errors. Once the server
 * assigns an id to a new submittal, pending attachments, relationships and related records are
 * moved onto it. A pull fetches a project's submittal list and settings, or one submittal's core
 * data, attachments, comments, activity logs, related records and revisions. Filters keep local
 * pending edits from being overwritten by server copies during the merge.
 */
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.DTOs.Relations;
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
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.SubmittalModule.Sync.Interfaces;
using Field.Models;
using Field.Models.RelationshipManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using RelatedRecord = Field.Models.RelatedRecord;

namespace Field.Mobile.SubmittalModule.Sync.Processors
{
    public partial class SubmittalSyncProcessor : BaseSyncProcessor<ISubmittalRepository, Submittal>, ISubmittalSyncProcessor
    {
        #region Dependencies

        /// <summary>
        /// Every dependency is set by Unity property injection after construction, so none of them
        /// can be used in a constructor.
        /// </summary>
        [Dependency]
        public ISubmittalProjectSettingsRepository ProjectSettingsRepository { get; set; }

        [Dependency]
        public IContactRepository ContactRepository { get; set; }

        [Dependency]
        public ICommentRepository CommentRepository { get; set; }

        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        [Dependency]
        public IParticipantRepository ParticipantRepository { get; set; }

        [Dependency]
        public IDocumentTypeRepository DocumentTypeRepository { get; set; }

        [Dependency]
        public IStatusCodeRepository StatusCodeRepository { get; set; }

        [Dependency]
        public ISpecSectionRepository SpecSectionRepository { get; set; }

        [Dependency]
        public IAdditionalReviewerRepository AdditionalReviewerRepository { get; set; }

        [Dependency]
        public IAdditionalApproverRepository AdditionalApproverRepository { get; set; }        
        
        [Dependency]
        public IChangeLogRepository ChangeLogRepository { get; set; }
        
        [Dependency]
        public IActivityLogPropertyRepository ActivityLogPropertyRepository { get; set; }
        
        [Dependency]
        public IActivityLogRepository ActivityLogRepository { get; set; }

        [Dependency]
        public IRelatedRecordRepository RelatedRecordRepository { get; set; }

        [Dependency]
        public IRelationshipRepository RelationshipRepository { get; set; }

        [Dependency]
        public IDistributionGroupRepository DistributionGroupRepository { get; set; }

        /// <summary>
        /// Merges the lookup data carried by an expanded DTO, resolves missing package ids and
        /// reads local revisions for the push and pull paths below.
        /// </summary>
        [Dependency]
        public ISubmittalService SubmittalService { get; set; }

        [Dependency]
        public IProjectRepository ProjectRepository { get; set; }

        /// <summary>
        /// Holds the errors shown per item; a push failure inserts rows here and a later successful
        /// push for the same client id deletes them.
        /// </summary>
        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public IPackageRepository PackageRepository { get; set; }

        [Dependency]
        public IEnterpriseService EnterpriseService { get; set; }
           
        /// <summary>
        /// Used after a batch POST to start the related-record processor's push, which sends the
        /// related records re-pointed to new server ids.
        /// </summary>
        [Dependency]
        public ISyncManager SyncManager { get; set; }
        #endregion

        #region Push Methods

        /// <summary>
        /// Only one push runs at a time. If the lock is taken the request returns NoPush at once,
        /// without reading the repository.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            bool pushLockObtained = TryGetPushLock();

            if (pushLockObtained)
            {
                // StartPushAsync runs inside the base helper, which is handed the whole push so an
                // exception thrown there passes through it.
                return await ReleasePushLockOnException(() => StartPushAsync(token)).ConfigureAwait(false);
            }

            return FinishPush(PushResultType.NoPush,"[SUBMITTAL.PUSH] Push already running. Ignoring new push request.");
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[SUBMITTAL.PUSH] Push starting...");

            // Records pending send (new or edited) and records marked for deletion are read
            // separately, because each kind goes to a different endpoint.
            List<Submittal> dirtySubmittals = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);

            List<Submittal> deletedSubmittals = await Repository.GetAllRecordsPendingDelete(token).ConfigureAwait(false);

            // Both lists empty ends the push with NoPush before any connection check, so an idle
            // push costs no network call.
            if (!dirtySubmittals.Any() && !deletedSubmittals.Any())
            {
                return FinishPush(PushResultType.NoPush, "[SUBMITTAL.PUSH] No dirty records to push");
            }

            // The connection check gets CancellationToken.None, so the caller's token cannot
            // cancel this probe.
            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                //just don't do anything. we're offline.
                return FinishPush(PushResultType.NoPush, "[SUBMITTAL.PUSH] Offline. Push aborted.");
            }

            try
            {
                // Package ids are resolved before the list is split, so the new and updated
                // batches both see the resolved records.
                dirtySubmittals = await AttemptToResolveMissingPackageIds(dirtySubmittals);

                // Id 0 marks a submittal the server has never seen, so it is POSTed; any other Id
                // is PUT to that item's endpoint. Steps run in order: new, then updated, then
                // deleted.
                string newSubmittalsError = await PushNewSubmittals(dirtySubmittals.Where(x => x.Id == 0).ToList(), token);
                string updateSubmittalsError = await PushUpdatedSubmittals(dirtySubmittals.Where(x => x.Id != 0).ToList(), token);
                // PushDeletedSubmittals returns null on every path, so deletions never change the
                // reported result.
                string deleteSubmittalsError = await PushDeletedSubmittals(deletedSubmittals, token);

                // When both batches fail, the message from the new-submittal batch is reported.
                // For example, a missing project among new items and a PUT exception give the
                // first one.
                if (newSubmittalsError != null || updateSubmittalsError != null)
                {
                    return FinishPush(PushResultType.PushError, newSubmittalsError ?? updateSubmittalsError);
                }

                return FinishPush(PushResultType.PushOk, "[SUBMITTAL.PUSH] Push complete!");

            }
            catch (OperationCanceledException e)
            {
                // A cancelled push is still reported as PushError, and the same post-state event
                // as a failed item is published, with an empty item identifier.
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, new ProjectItemIdentifier(), false));
                return FinishPush(PushResultType.PushError, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, new ProjectItemIdentifier(), false));
                return FinishPush(PushResultType.PushError, e.Message);
            }
        }

        /// <summary>
        /// One request per project carries every new submittal of that project. For example, three
        /// new submittals in projects 5, 5 and 9 make two POSTs. A project missing locally ends the
        /// method with an error string, and later groups are not sent on this push.
        /// </summary>
        private async Task<string> PushNewSubmittals(List<Submittal> submittals, CancellationToken token)
        {
            List<IGrouping<int, Submittal>> submittalGroups = submittals
                .GroupBy(submittal => submittal.ProjectId)
                .ToList();

            foreach (IGrouping<int, Submittal> submittalGroup in submittalGroups)
            {
                var project = await ProjectRepository.Read(submittalGroup.Key, token).ConfigureAwait(false);

                if (project == null)
                {
                    return $"[SUBMITTAL.PUSH] Can't build a project identifier for project SUBMITTAL {submittalGroup.Key}";
                }

                var projectIdentifier = new ProjectIdentifier(project);
                string requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "submittals");

                // Task.WhenAll enumerates the lazy sequence once, so all DTOs of the group are
                // built at the same time before the single POST.
                SubmittalDto[] submittalTasks = await Task.WhenAll(PopulateSubmittalDtos(submittalGroup, token));
                var submittalsDtos = submittalTasks.ToList();

                Logger.Log($"[SUBMITTAL.PUSH] Posting {submittalsDtos.Count} for project {project.ProjectDescription}");

                try
                {
                    List<MobileResponse<ExpandedSubmittalDto>> results = await RestService.Post<List<SubmittalDto>, List<MobileResponse<ExpandedSubmittalDto>>>(requestUri, submittalsDtos, token).ConfigureAwait(false);

                    foreach (var result in results)
                    {
                        // Replies without a client id cannot be matched to local child records, so
                        // only the result itself is processed for them.
                        if (result.Result?.SubmittalDto?.ClientId != null)
                        {
                            // Child records were saved against the submittal's client id while it
                            // had no server id. They are re-pointed before the result is stored,
                            // so their next push goes to the new server id.
                            await UpdatePendingAttachmentsEntityId(result.Result.SubmittalDto.ClientId.Value, result.Result.SubmittalDto.Id, token);
                            await UpdatePendingRelationshipsEntityId(result.Result.SubmittalDto.ClientId.Value, result.Result.SubmittalDto.Id, token);
                            await UpdatePendingRelatedRecordsEntityId(result.Result.SubmittalDto.ClientId.Value, result.Result.SubmittalDto.Id, token);
                        }

                        await ProcessPushResult(result, "posting", token);
                    }

                    // Runs once per project batch, after every result is handled, so it sees all
                    // related records marked pending send by the calls above.
                    await SyncManager.ProcessorPush(typeof(IRelatedRecordSyncProcessor)).ConfigureAwait(false);
                }
                catch (ServerErrorException)
                {
                    // A server error fails the whole POST, so every submittal in the group is
                    // marked failed, not only one.
                    foreach (var submittalDto in submittalsDtos)
                    {
                        await ProcessServerError(submittalDto, token);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces each pending attachment's entity identifiers with a single submittal entry
        /// holding the new server id as text. A null list from the repository skips the upsert.
        /// </summary>
        private async Task UpdatePendingAttachmentsEntityId(Guid clientId, long newEntityId, CancellationToken token)
        {
            var pendingAttachments = await AttachmentRepository.GetAllAttachmentsPendingSendByItemClientId(clientId, AttachmentEntityType.Submittal, token).ConfigureAwait(false);
            if (pendingAttachments != null)
            {
                foreach (var pendingAttachment in pendingAttachments)
                {
                    pendingAttachment.SetEntityIdentifiers(new Dictionary<AttachmentEntityType, string> { { AttachmentEntityType.Submittal, newEntityId.ToString() } });
                }

                await AttachmentRepository.UpsertAll(pendingAttachments, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Only relationships still at RelatedEntityId 0 and of submittal type are changed. Ones
        /// already bound to a server id keep it. The upsert runs even when nothing matched.
        /// </summary>
        private async Task UpdatePendingRelationshipsEntityId(Guid clientId, long newEntityId, CancellationToken token)
        {
            var pendingRelationships =
                (await RelationshipRepository.GetAllRelationshipsByRelatedEntityClientId(clientId, token))
                .Where(r => r.RelatedEntityId == 0 && r.RelatedEntityType == EntityType.Submittal)
                .ToList();

            foreach (var pendingRelationship in pendingRelationships)
            {
                pendingRelationship.RelatedEntityId = newEntityId;
            }

            await RelationshipRepository.UpsertAll(pendingRelationships, token);
        }

        /// <summary>
        /// Only related records whose EntityId is blank are taken. They are flagged pending send
        /// again, so the related-record push started after the batch sends them with the new id.
        /// </summary>
        private async Task UpdatePendingRelatedRecordsEntityId(Guid clientId, long newEntityId, CancellationToken token)
        {
            var pendingRelatedRecords =
                (await RelatedRecordRepository.ReadRelatedRecordsForEntityByClientId(clientId, WorkItemEntityType.Submittal, true, token))
                .Where(rr => String.IsNullOrWhiteSpace(rr.EntityId))
                .ToList();

            foreach (var pendingRelatedRecord in pendingRelatedRecords)
            {
                pendingRelatedRecord.EntityId = newEntityId.ToString();
                pendingRelatedRecord.IsPendingSend = true;
            }

            await RelatedRecordRepository.UpsertAll(pendingRelatedRecords, token);
        }

        /// <summary>
        /// Returns unstarted tasks. Each async lambda starts only when the caller enumerates the
        /// sequence.
        /// </summary>
        private IEnumerable<Task<SubmittalDto>> PopulateSubmittalDtos(IGrouping<int, Submittal> submittals, CancellationToken token)
        {
            return submittals.Select(async submittal =>
            {
                return await PopulateSubmittalDto(submittal, token);
            });
        }

        private async Task<SubmittalDto> PopulateSubmittalDto(Submittal submittal, CancellationToken token)
        {
            // The mapped DTO gets the submittal's own fields first. The three child lists below
            // are then filled from the local child tables rather than from the mapping.
            var submittalDto = TeamMapper.Instance.Map<SubmittalDto>(submittal);

            // The participants, additional approvers and reviewers stored with the submittal (by
            // its client id, so one not yet on the server has them too) go with it.
            List<Participant> remoteParticipants = await ParticipantRepository.GetParticipantsByEntityClientId(submittal.ClientId, ParticipantEntityType.Submittal, token).ConfigureAwait(false);
            List<AdditionalApprover> remoteAdditionalApprovers = await AdditionalApproverRepository.GetAdditionalApproversByEntityClientId(submittal.ClientId, token).ConfigureAwait(false);
            List<AdditionalReviewer> remoteAdditionalReviewers = await AdditionalReviewerRepository.GetAdditionalReviewersByEntityClientId(submittal.ClientId, token).ConfigureAwait(false);

            submittalDto.SubmittalParticipants = remoteParticipants.Select(Participant.MapToDto).ToList();
            submittalDto.SubmittalAdditionalApprovers = remoteAdditionalApprovers.Select(AdditionalApprover.MapToDto).ToList();
            submittalDto.SubmittalAdditionalReviewers = remoteAdditionalReviewers.Select(AdditionalReviewer.MapToDto).ToList();

            return submittalDto;
        }

        /// <summary>
        /// Each reply in a batch is handled alone, so one failed item does not stop the others in
        /// the same POST from being saved.
        /// </summary>
        private async Task ProcessPushResult(MobileResponse<ExpandedSubmittalDto> result, string action, CancellationToken token)
        {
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
        /// Generic over the response type, though only submittal replies reach it here.
        /// </summary>
        private async Task ProcessPushError<T>(MobileResponse<T> result, string action, CancellationToken token)
        {
            Logger.Log($"[SUBMITTAL.PUSH] Errors from {action}");

            List<TeamError> errors = result.TeamErrors.Select(TeamError.MapFromDto).ToList();

            // Only the first error's item client id marks a submittal failed, because every error
            // in one reply belongs to the same item. A reply with an error flag but an empty error
            // list marks nothing failed, yet still publishes the event below.
            if (errors.Any())
            {
                Guid relatedSubmittalClientId = errors.First().ItemClientId;
                await Repository.UpdateFailedToSend(relatedSubmittalClientId, token).ConfigureAwait(false);
                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }
	        
	        // A telemetry event is recorded for every push error, with or without error rows.
	        DralaRix.Telemetry.Telemetry.TrackEvent("SubmittalsModule", nameof(SubmittalSyncProcessor), "PushError");
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, new ProjectItemIdentifier(), false));
        }

        /// <summary>
        /// Related data from the reply is merged before the submittal itself is upserted, so
        /// lookups the submittal points to are stored by the time it is saved.
        /// </summary>
        private async Task ProcessPushSuccess(ExpandedSubmittalDto expandedSubmittalResult, CancellationToken token)
        {
            Logger.Log($"[SUBMITTAL.PUSH] Updating {expandedSubmittalResult} as sent");

            await SubmittalService.MergeSubmittalData(expandedSubmittalResult, token);

            // Save Submittal
            var sentSubmittal = TeamMapper.Instance.Map<Submittal>(expandedSubmittalResult.SubmittalDto);
            // The server's copy replaces the local record, carrying the server id and fields that
            // came back in the reply.
            await Repository.Upsert(sentSubmittal, token).ConfigureAwait(false);

            //Clear any old errors
            await TeamErrorRepository.DeleteItemTeamErrors(sentSubmittal.ClientId, token).ConfigureAwait(false);
            ProjectItemIdentifier identifier = new ProjectItemIdentifier
            ( 
                sentSubmittal.Id, 
                sentSubmittal.ClientId,  
                WorkItemEntityType.Submittal,
                new ProjectIdentifier()
            );
            // The second flag here is false, where the error paths pass true. The identifier
            // carries the item's server id and client id.
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, false, identifier, false));
        }

        private async Task ProcessServerError(SubmittalDto submittalDto, CancellationToken token)
        {
            Logger.Log($"[SUBMITTAL.PUSH] Server Error");
            // The DTO must carry a client id; a null one makes .Value throw here. The mapped
            // submittal always has one.
            Guid submittalClientId = submittalDto.ClientId.Value;
            await Repository.UpdateFailedToSend(submittalClientId, token).ConfigureAwait(false);
            //Insert the new errors

            var errors = new List<TeamError>()
            {
                new TeamError()
                {
                    // The error row uses the submittal's client id as both its own id and the item
                    // id, so a later success clears it by that same client id.
                    ClientId = submittalClientId,
                    ItemClientId = submittalClientId,
                    Message = "Server Internal Error"
                }
            };
            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            ProjectItemIdentifier identifier = new ProjectItemIdentifier
            (
                submittalDto.Id,
                submittalClientId,
                WorkItemEntityType.Submittal,
                new ProjectIdentifier()
            );
            // Same identifier shape as a successful push, but with the error flag set to true.
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, identifier, false));

        }

        /// <summary>
        /// Sends one PUT per submittal. Server errors are stored per item. Any other exception is
        /// logged and only its message is kept: with three submittals where the second throws, the
        /// third is still sent and the second's message is returned.
        /// </summary>
        private async Task<string> PushUpdatedSubmittals(List<Submittal> submittals, CancellationToken token)
        {
            string updateError = null;
            foreach (Submittal submittal in submittals)
            {
                Project project = await ProjectRepository.Read(submittal.ProjectId, token).ConfigureAwait(false);

                if (project == null)
                {
                    // A missing local project ends the loop early, so the remaining updates wait
                    // for the next push.
                    return $"[SUBMITTAL.PUSH] Can't build a project identifier for project Submittal {submittal.ProjectId}";
                }

                var submittalIdentifier = new ProjectItemIdentifier
                {
                    ProjectIdentifier = new ProjectIdentifier(project),
                    ItemId = submittal.Id,
                    ItemEntityType = WorkItemEntityType.Submittal,
                };

                // The identifier has no client id, so the endpoint is built from the project and
                // the server item id only.
                string requestUri = RequestUriBuilder.BuildEndpoint(submittalIdentifier);
                SubmittalDto submittalDto = await PopulateSubmittalDto(submittal, token);

                try
                {
                    MobileResponse<ExpandedSubmittalDto> result = await RestService.Put<SubmittalDto, MobileResponse<ExpandedSubmittalDto>>(requestUri, submittalDto, token).ConfigureAwait(false);
                    await ProcessPushResult(result, "putting", token);
                }
                catch (ServerErrorException)
                {
                    await ProcessServerError(submittalDto, token);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation is rethrown instead of being kept as an update error, so
                    // StartPushAsync's cancellation handler reports it and stops the later delete
                    // step.
                    throw;
                }
                catch(Exception e)
                {
                    // As for RFIs, the submittal stays pending and is sent again on the next push;
                    // the push reports the error.
                    LogException(e);
                    updateError = e.Message;
                }
            }

            return updateError;
        }

        /// <summary>
        /// Deletes on the server the submittals marked for deletion, then locally. A submittal that
        /// never reached the server (Id 0) is only deleted locally; "Not Found" counts as deleted;
        /// a server error keeps it marked, so the next push tries again.
        /// </summary>
        private async Task<string> PushDeletedSubmittals(List<Submittal> submittals, CancellationToken token)
        {
            foreach (Submittal submittal in submittals)
            {
                Project project = await ProjectRepository.Read(submittal.ProjectId, token).ConfigureAwait(false);
                // Without its project no request can be built, so the submittal stays marked.
                bool shouldDelete = submittal.Id == 0 || project != null;

                // Only a submittal with a server id and a known project is deleted on the server.
                // An Id 0 record skips the request and is still removed locally, since
                // shouldDelete is already true.
                if (submittal.Id != 0 && project != null)
                {
                    try
                    {
                        string requestUri = RequestUriBuilder.BuildEndpoint(new ProjectItemIdentifier
                        {
                            ProjectIdentifier = new ProjectIdentifier(project),
                            ItemId = submittal.Id,
                            ItemEntityType = WorkItemEntityType.Submittal,
                        });
                        var deleteResult = await RestService.Delete<MobileResponse<object>>(requestUri, token).ConfigureAwait(false);
                        // A missing error message counts as a real failure, because null != true.
                        // So only an error whose text contains "Not Found" is treated as already
                        // deleted.
                        if (deleteResult.HasError && deleteResult.ErrorMessage?.Contains("Not Found") != true)
                        {
                            Logger.Log($"[SUBMITTAL.DELETE] Error while deleting {submittal.Id}: {deleteResult.ErrorMessage}");
                            shouldDelete = false;
                        }
                    }
                    catch (ServerErrorException)
                    {
                        Logger.Log($"[SUBMITTAL.DELETE] Server Error while deleting {submittal.Id}");
                        shouldDelete = false;
                    }
                }

                if (shouldDelete)
                {
                    // The local delete and the event run only after the server accepted the
                    // delete, or when no server call was needed.
                    await Repository.Delete(submittal, token).ConfigureAwait(false);
                    // The event carries the project the submittal belongs to, not the item itself.
                    EventAggregator.GetEvent<DeleteEntityEvent>().Publish(new ProjectIdentifier(submittal));
                }
            }

            return null;
        }

        /// <summary>
        /// Counts only records pending send, so a push that has only deletions left returns false
        /// here.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            bool hasPendingPushes = (await Repository.GetAllRecordsPendingSend(token)).Any();
            return hasPendingPushes;
        }

        /// <summary>
        /// Pending records come first and errored ones after. The two lists are joined without
        /// removing duplicates.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingSubmittals = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var erroredSubmittals = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);

            var syncingSubmittals = pendingSubmittals.Select(CreateSyncingEntityFromSubmittal).ToList();

            syncingSubmittals.AddRange(erroredSubmittals.Select(CreateSyncingEntityFromSubmittal));

            return syncingSubmittals;
        }

        private SyncingEntity CreateSyncingEntityFromSubmittal(Submittal submittal)
        {
            // The submittal's Id is passed twice, once as the entity id and once as the item id.
            return new SyncingEntity(submittal, submittal.Id, submittal.Title, SyncableEntityType.Submittal, submittal.Id, submittal.ClientId, WorkItemEntityType.Submittal, submittal.EnterpriseId);
        }
        #endregion

        #region Pull Methods        

        /// <summary>
        /// The parameter must be a ProjectIdentifier; any other object makes the cast throw. The
        /// list is pulled before the project settings, and an empty identifier skips both.
        /// </summary>
        public override async Task Pull(bool userRequested, object parameter, CancellationToken token)
        {
            var identifier = (ProjectIdentifier)parameter;

            if (identifier.Equals(ProjectIdentifier.Empty))
            {
                Logger.Log("[SubmittalSyncProcessor.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");
                return;
            }
        
            await PullSubmittalList(identifier, userRequested, token).ConfigureAwait(false);
            await PullSubmittalProjectSettings(identifier, userRequested, token).ConfigureAwait(false);
        }

        /// <summary>
        /// The base class and PullSubmittalList build the project's submittal list endpoint through
        /// this override.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            return RequestUriBuilder.BuildEndpoint((ProjectIdentifier)identifier, "submittals");
        }

        public async Task PullSubmittalList(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            string requestUri = GetRequestUri(projectIdentifier);
            // The fetch is throttled by the project-submittal sync delay unless the user requested
            // it. The response key reports failures such as NotFound.
            SyncIdentifier<List<ExpandedSubmittalDto>> response = await TryFetchRemoteEntities<List<ExpandedSubmittalDto>>(requestUri, "Submittal list", AppSettingService.SyncDelay.ProjectSubmittalSyncDelaySeconds, token, userRequested).ConfigureAwait(false);

            List<ExpandedSubmittalDto> remoteSubmittalDtos = response.Result;

            List<Submittal> localSubmittals = await Repository.ReadAllSubmittalsForProject(projectIdentifier.ProjectId, false, token).ConfigureAwait(false);

            switch (response.Key)
            {
                // NotFound for the project list deletes every local submittal of that project,
                // including pending edits, then reports the sync as failed for this project's
                // submittal list.
                case FailedSyncKey.NotFound:
                    {
                        foreach (Submittal submittal in localSubmittals)
                        {
                            await Repository.Delete(submittal, token).ConfigureAwait(false);
                        }

                        EventAggregator.GetEvent<SyncFailedEvent<ProjectEntityListIdentifier>>().Publish(new ProjectEntityListIdentifier(projectIdentifier, WorkItemEntityType.Submittal));

                        return;
                    }
            }

            if (remoteSubmittalDtos == null)
            {
                Logger.Log($"Not merging results from Project Submittals fetch since exception was thrown");
                return;
            }

            // Filter out packages not on the server and not the current revision.  This is a good indicator that the server
            // has deleted the record.
            localSubmittals = localSubmittals.Where(x => x.IsCurrentRevision || remoteSubmittalDtos.Any(y => y.SubmittalDto.ClientId == x.ClientId)).ToList();

            // Exception is a submittal with a Pending Send and assigned a PackageId because it could correspond to a submittal
            // on the server where the user just changed the name and don't actually want to download another copy.
            List<long> pendingUpdate = localSubmittals.Where(x => x.IsPendingSend && x.Id != 0).Select(x => x.Id).ToList();

            // Exception is a pending unassigned submittal that is the latest revision and the only one just created on the server.
            // Because the record is brand new on the server and doesn't exist locally.
            remoteSubmittalDtos = remoteSubmittalDtos.Where(x => !pendingUpdate.Any(pending => x.SubmittalDto.Id == pending)).ToList();

            // These lists gather child and lookup records across all kept DTOs, so each repository
            // is written once per pull instead of once per submittal.
            var remoteContacts = new List<Contact>();
            var remoteDistributionGroups = new List<DistributionGroup>();
            var remoteParticipants = new List<Participant>();
            var remoteAdditionalReviewers = new List<AdditionalReviewer>();
            var remoteAdditionalApprovers = new List<AdditionalApprover>();
            var remoteDocumentTypes = new List<DocumentType>();
            var remoteSpecSections = new List<SpecSection>();
            var remoteStatusCodes = new List<StatusCode>();


            foreach (var dto in remoteSubmittalDtos)
            {
                // A DTO whose child list is null adds nothing, because null lists become empty
                // ones.
                var contacts = dto.ContactDtos?.Select(Contact.MapFromDto).ToList() ?? new List<Contact>();
                remoteContacts.AddRange(contacts);

                var distributionGroups = dto.DistributionGroupDtos?.Select(DistributionGroup.MapFromDto).ToList() ?? new List<DistributionGroup>();
                remoteDistributionGroups.AddRange(distributionGroups);

                var participants = dto.ParticipantDtos?.Select(Participant.MapFromDto).ToList() ?? new List<Participant>();
                remoteParticipants.AddRange(participants);

                var additionalReviewers = dto.AdditionalReviewerDtos?.Select(AdditionalReviewer.MapFromDto).ToList() ?? new List<AdditionalReviewer>();
                remoteAdditionalReviewers.AddRange(additionalReviewers);

                var additionalApprovers = dto.AdditionalApproverDtos?.Select(AdditionalApprover.MapFromDto).ToList() ?? new List<AdditionalApprover>();
                remoteAdditionalApprovers.AddRange(additionalApprovers);

                if (dto.DocumentTypeDto != null)
                {
                    // Every stored document type gets this fixed category code before mapping,
                    // whatever the server sent.
                    dto.DocumentTypeDto.CategoryCode = "SBMTL";
                    remoteDocumentTypes.Add(DocumentType.MapFromDto(dto.DocumentTypeDto));
                }

                if (dto.SpecSectionDto != null)
                {
                    remoteSpecSections.Add(SpecSection.MapFromDto(dto.SpecSectionDto));
                }

                if (dto.StatusCodeDto != null)
                {
                    remoteStatusCodes.Add(StatusCode.MapFromDto(dto.StatusCodeDto));
                }

            }

            // Lookups shared by several submittals show up once per submittal. Distinct, using
            // each model's own equality, reduces them before the upserts.
            List<Contact> distinctContacts = remoteContacts.Distinct().ToList();
            List<DistributionGroup> distinctDistributionGroups = remoteDistributionGroups.Distinct().ToList();
            List<DocumentType> distinctDocTypes = remoteDocumentTypes.Distinct().ToList();
            List<SpecSection> distinctSpecSections = remoteSpecSections.Distinct().ToList();
            List<StatusCode> distinctStatusCodes = remoteStatusCodes.Distinct().ToList();

            // Lookup data is stored before participants and submittals are merged, so the records
            // merged next can point to it.
            await ContactRepository.UpsertAll(distinctContacts, token).ConfigureAwait(false);
            await DistributionGroupRepository.UpsertAll(distinctDistributionGroups, token).ConfigureAwait(false);
            await DocumentTypeRepository.UpsertAll(distinctDocTypes, token).ConfigureAwait(false);
            await SpecSectionRepository.UpsertAll(distinctSpecSections, token).ConfigureAwait(false);
            await StatusCodeRepository.UpsertAll(distinctStatusCodes, token).ConfigureAwait(false);

            List<Participant> localParticipants = await ParticipantRepository.GetSubmittalParticipantsForProject(projectIdentifier, token).ConfigureAwait(false);
            // Exception is a participant with a Pending Send and assigned an EntityId because it could correspond to a participant
            // on the server where the user just changed their signatory status and don't actually wan to download another copy.
            localParticipants = localParticipants?.Where(x => !pendingUpdate.Any(pending => x.EntityId == pending)).ToList();
            string participantMergeMessage = await ParticipantRepository.SimpleMergePerformant(localParticipants, remoteParticipants, token, false, false).ConfigureAwait(false);
            Logger.Log(participantMergeMessage);

            List<AdditionalApprover> localAdditionalApprovers = await AdditionalApproverRepository.GetSubmittalAdditionalApproversForProject(projectIdentifier, token).ConfigureAwait(false);
            // Exception is an approver with a Pending Send and assigned an EntityId because it could correspond to a approver
            // on the server where the user just changed their signatory status and don't actually wan to download another copy.
            localAdditionalApprovers = localAdditionalApprovers?.Where(x => !pendingUpdate.Any(pending => x.EntityId == pending)).ToList();
            string approversMergeMessage = await AdditionalApproverRepository.SimpleMergePerformant(localAdditionalApprovers, remoteAdditionalApprovers, token, false, false).ConfigureAwait(false);
            Logger.Log(approversMergeMessage);

            List<AdditionalReviewer> localAdditionalReviewers = await AdditionalReviewerRepository.GetSubmittalAdditionalReviewersForProject(projectIdentifier, token).ConfigureAwait(false);
            // Exception is a reviewer with a Pending Send and assigned an EntityId because it could correspond to a revierwer
            // on the server where the user just changed their signatory status and don't actually wan to download another copy.
            localAdditionalReviewers = localAdditionalReviewers?.Where(x => !pendingUpdate.Any(pending => x.EntityId == pending)).ToList();
            string reviewersMergeMessage = await AdditionalReviewerRepository.SimpleMergePerformant(localAdditionalReviewers, remoteAdditionalReviewers, token, false, false).ConfigureAwait(false);
            Logger.Log(reviewersMergeMessage);

            // Remote submittals are merged only after all their child and lookup data is stored.
            // The success event is published last.
            List<Submittal> remoteSubmittals = remoteSubmittalDtos.Select(x => TeamMapper.Instance.Map<Submittal>(x.SubmittalDto)).ToList();
            string submittalMergeMessage = await Repository.SimpleMergePerformant(localSubmittals, remoteSubmittals, token, false, false).ConfigureAwait(false);
            Logger.Log(submittalMergeMessage);

            EventAggregator.GetEvent<SubmittalSyncSuccessfulEvent>().Publish(SubmittalSyncKey.Submittals);
        }

        /// <summary>
        /// Fetches the project's single submittal settings record, throttled by the
        /// project-settings delay. A failed fetch leaves the stored settings as they are.
        /// </summary>
        private async Task PullSubmittalProjectSettings(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            string requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "submittalsettings");
            SyncIdentifier<SubmittalProjectSettingsDto> response = await TryFetchRemoteEntities<SubmittalProjectSettingsDto>(requestUri, "Submittal Project Settings", AppSettingService.SyncDelay.ProjectSettingsSyncDelaySeconds, token, userRequested).ConfigureAwait(false);

            SubmittalProjectSettingsDto result = response.Result;

            if (result == null)
            {
                Logger.Log($"Not merging results from Submittal project settings fetch since exception was thrown");
                return;
            }

            // One settings object per project is upserted, not merged, so the server's copy
            // replaces the local one whole.
            await ProjectSettingsRepository.Upsert(SubmittalProjectSettings.MapFromDto(result), token).ConfigureAwait(false);

            EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(ProjectSyncKey.Settings);
        }

        /// <summary>
        /// An item with no server id cannot be fetched. The not-syncing event is published before
        /// the throw, so listeners learn the pull ended.
        /// </summary>
        public async Task PullItem(ProjectItemIdentifier id, bool userRequested, CancellationToken token)
        {
            if (id.ItemId == 0)
            {
                EventAggregator.GetEvent<NotSyncingEvent>().Publish();
                throw new ArgumentException("Submittal Id is 0");
            }

            // Core data runs first, because PullRevisions later reads the local expanded submittal
            // that this step may have just stored.
            await PullCoreDataAsync(id, userRequested, token).ConfigureAwait(false);
            await PullAttachments(id, userRequested, token).ConfigureAwait(false);
            await PullComments(id, userRequested, token); 
            await PullHighlightActivityLogsAsync(id, userRequested, token).ConfigureAwait(false);
            await PullRelatedRecords(id, token).ConfigureAwait(false);
            await PullRevisions(id, userRequested, token).ConfigureAwait(false);
        }
        /// <summary>
        /// Public, so the activity log pull can also run apart from a full item pull.
        /// </summary>
        public async Task PullHighlightActivityLogsAsync(ProjectItemIdentifier submittalIdentifier, bool userRequested, CancellationToken token)
        {
            string requestUri = RequestUriBuilder.BuildEndpoint(submittalIdentifier, "highlightActivityLogs");
            SyncIdentifier<List<ActivityLogDto>> response = await TryFetchRemoteEntities<List<ActivityLogDto>>(requestUri, "Submittal HighlightActivityLogs", AppSettingService.SyncDelay.ActivityLogsSyncDelaySeconds, token, userRequested).ConfigureAwait(false);

            List<ActivityLogDto> result = response.Result;

            if (result == null)
            {
                Logger.Log($"Not Merging results from submittal HighlightActivityLogs ({submittalIdentifier.ItemId}) fetch because exception was thrown");
                return;
            }

            var activityLogPropertiesList = new List<ActivityLogProperty>();

            // Properties from all logs are flattened into one list. They are upserted one by one
            // before the logs themselves.
            foreach (ActivityLogDto r in result)
            {
                List<ActivityLogProperty> activityLogProperties = r.Properties.Select(ActivityLogProperty.MapFromDto).ToList();
                activityLogPropertiesList = activityLogPropertiesList.Concat(activityLogProperties).ToList();
            }

            foreach (var a in activityLogPropertiesList)
            {
                await ActivityLogPropertyRepository.Upsert(a, token);
            }


            List<ActivityLog> activityLogs = result.Select(ActivityLog.MapFromDto).ToList();

            foreach (var a in activityLogs)
            {
                await ActivityLogRepository.Upsert(a, token);
            }
            
            EventAggregator.GetEvent<SubmittalSyncSuccessfulEvent>().Publish(SubmittalSyncKey.HighlightActivityLogs);
        }

        private async Task PullCoreDataAsync(ProjectItemIdentifier submittalIdentifier, bool userRequested, CancellationToken token)
        {
            string requestUri = RequestUriBuilder.BuildEndpoint(submittalIdentifier);
            SyncIdentifier<ExpandedSubmittalDto> response = await TryFetchRemoteEntities<ExpandedSubmittalDto>(requestUri, $"SUBMITTAL Core Data", AppSettingService.SyncDelay.ProjectSubmittalSyncDelaySeconds, token, userRequested).ConfigureAwait(false);

            ExpandedSubmittalDto result = response.Result;

            // A fetch whose response key reports an error is not merged, even when a result came
            // back. The error is raised through the base class's notify step.
            bool hasError = NotifyIfErrorOccured(response.Key, submittalIdentifier, $"submittal {submittalIdentifier.ItemId} core data", userRequested);

            if ((result == null) || hasError)
            {
                Logger.Log($"Not merging results from submittal core data ({submittalIdentifier.ItemId}) fetch since exception was thrown");
                return;
            }

            Submittal localSubmittal = await Repository.Read(result.SubmittalDto.Id, token).ConfigureAwait(false);

            // A local copy with unsent edits is kept as is: neither the merge nor the upsert runs.
            // The success event is still published.
            if (localSubmittal == null || !localSubmittal.IsPendingSend)
            {
                await SubmittalService.MergeSubmittalData(result, token).ConfigureAwait(false);

                var submittal = TeamMapper.Instance.Map<Submittal>(result.SubmittalDto);
                await Repository.Upsert(submittal, token).ConfigureAwait(false);
            }

            EventAggregator.GetEvent<SubmittalSyncSuccessfulEvent>().Publish(SubmittalSyncKey.CoreData);
        }

        private async Task PullAttachments(ProjectItemIdentifier itemIdentifier, bool userRequested, CancellationToken token)
        {
            // Any attachment still waiting to upload, or a null answer from the repository, skips
            // the whole fetch, so a merge cannot disturb pending uploads.
            var attachmentsPending = await AttachmentRepository.GetAllAttachmentsPendingSendByEntityId(itemIdentifier.ItemId, AttachmentEntityType.Submittal, token);
            if (attachmentsPending == null || attachmentsPending.Any())
                return;

            string requestUri = RequestUriBuilder.BuildEndpoint(itemIdentifier, "attachments");
            SyncIdentifier<List<AttachmentDto>> response = await TryFetchRemoteEntities<List<AttachmentDto>>(requestUri, $"Submittal Attachments", AppSettingService.SyncDelay.SubmittalAttachmentsSyncDelaySeconds, token, userRequested).ConfigureAwait(false);

            List<AttachmentDto> result = response.Result;

            if (result == null)
            {
                Logger.Log($"Not merging results from submittal attachments ({itemIdentifier.ItemId}) fetch since exception was thrown");
                return;
            }

            List<Attachment> localList = await AttachmentRepository.ReadAttachments(itemIdentifier, AttachmentEntityType.Submittal, token).ConfigureAwait(false);
            // Remote attachments are tied to the item's client id during mapping, so they match
            // local rows keyed the same way.
            List<Attachment> attachments = result.Select(x => Attachment.MapFromDto(x, itemIdentifier.ItemClientId)).ToList();

            string mergeResultMsg = await AttachmentRepository.SimpleMerge(localList, attachments, token).ConfigureAwait(false);
            Logger.Log(mergeResultMsg);

            EventAggregator.GetEvent<SubmittalSyncSuccessfulEvent>().Publish(SubmittalSyncKey.Attachments);
        }

        private async Task PullComments(ProjectItemIdentifier submittalIdentifier, bool userRequested, CancellationToken token)
        {
            string requestUri = RequestUriBuilder.BuildEndpoint(submittalIdentifier, "comments");
            SyncIdentifier<ExpandedCommentListDto> response = await TryFetchRemoteEntities<ExpandedCommentListDto>(requestUri, $"Submittal Comments", AppSettingService.SyncDelay.SubmittalCommentsSyncDelaySeconds, token, userRequested).ConfigureAwait(false);

            ExpandedCommentListDto result = response.Result;

            if (result == null)
            {
                Logger.Log($"Not merging results from submittal comments ({submittalIdentifier.ItemId}) fetch since exception was thrown");
                return;
            }

            await MergeCommentsAsync(submittalIdentifier.ItemId, result, token).ConfigureAwait(false);

            EventAggregator.GetEvent<SubmittalSyncSuccessfulEvent>().Publish(SubmittalSyncKey.Comments);
        }

        /// <summary>
        /// Contacts from the comment list are merged first, so the comments can point to them.
        /// Comments are merged by submittal server id.
        /// </summary>
        private async Task MergeCommentsAsync(long submittalId, ExpandedCommentListDto fetchResult, CancellationToken token)
        {
            await ContactRepository.MergeDtos(fetchResult.Contacts, token).ConfigureAwait(false);

            List<Comment> localComments = await CommentRepository.ReadComments(submittalId, CommentEntityType.Submittal, token).ConfigureAwait(false);
            IEnumerable<Comment> commentResults = fetchResult.Comments.Select(Comment.MapFromDto);

            string commentsMergeResultMsg = await CommentRepository.SimpleMerge(localComments, commentResults.ToList(), token).ConfigureAwait(false);
            Logger.Log(commentsMergeResultMsg);
        }

        /// <summary>
        /// Unlike the other pulls, this one has no sync delay and ignores userRequested. It posts a
        /// request body to a shared relations endpoint.
        /// </summary>
        private async Task PullRelatedRecords(ProjectItemIdentifier submittalIdentifier, CancellationToken token)
        {
            RelatedEntityRequestDto relatedEntityRequest = new RelatedEntityRequestDto
            {
                BusinessUnitId = submittalIdentifier.BusinessUnitId,
                EnterpriseId = submittalIdentifier.EnterpriseId,
                EntityId = submittalIdentifier.ItemId.ToString(),
                EntityTypeId = ((int)WorkItemEntityType.Submittal).ToString(),
                ProjectId = submittalIdentifier.ProjectId
            };

            string requestUri = RequestUriBuilder.BuildEndpoint("relations", "RelatedEntities");

            MobileResponse<RelatedEntitiesDto> response = await RestService.Post<RelatedEntityRequestDto, MobileResponse<RelatedEntitiesDto>>(requestUri, relatedEntityRequest, token).ConfigureAwait(false);

            var result = response?.Result;

            // A null response counts as an error and stops the merge. A response with no error but
            // no result is treated as an empty list: the merge then runs against no remote
            // records.
            if (result == null)
            {
                response = response ?? new MobileResponse<RelatedEntitiesDto> { HasError = true };
                if (response.HasError)
                {
                    Logger.Log($"Not merging results from submittal related records ({submittalIdentifier.ItemId}) fetch since exception was thrown");
                    return;
                }

                result = new RelatedEntitiesDto();
                result.RelatedEntities = new List<RelatedEntityDto>();
            }

            // Related records are keyed by the submittal's server id as text, the same way
            // UpdatePendingRelatedRecordsEntityId writes them.
            List<RelatedRecord> localRecords = await RelatedRecordRepository.ReadRelatedRecordsForEntity(submittalIdentifier.ItemId.ToString(), WorkItemEntityType.Submittal, true, token).ConfigureAwait(false);
            List<RelatedRecord> remoteRecords = result.RelatedEntities.Select(dto => RelatedRecord.MapFromDto(submittalIdentifier.ItemId.ToString(), (int)WorkItemEntityType.Submittal, dto)).ToList();

            string mergeResult = await RelatedRecordRepository.SimpleMerge(localRecords, remoteRecords, token).ConfigureAwait(false);
            Logger.Log(mergeResult);

            EventAggregator.GetEvent<SubmittalSyncSuccessfulEvent>().Publish(SubmittalSyncKey.RelatedRecords);  
         }

        private async Task PullRevisions(ProjectItemIdentifier submittalIdentifier, bool userRequested, CancellationToken token)
        {
            var submittal = await Repository.ReadExpandedSubmittal(submittalIdentifier, token).ConfigureAwait(false);

            // Revisions are fetched only from the current revision. An older revision or one
            // missing locally skips the fetch.
            if (submittal == null || !submittal.IsCurrentRevision)
                return;

            string requestUri = RequestUriBuilder.BuildEndpoint(submittalIdentifier, "revisions");
            SyncIdentifier<List<ExpandedSubmittalDto>> response = await TryFetchRemoteEntities<List<ExpandedSubmittalDto>>(requestUri, $"Submittal Revisions", AppSettingService.SyncDelay.SubmittalRevisionsSyncDelaySeconds, token, userRequested).ConfigureAwait(false);

            List<ExpandedSubmittalDto> result = response.Result;

            // Any failure key stops the merge, even when a partial result came back.
            if (response.Key != FailedSyncKey.None || result == null)
            {
                Logger.Log($"Not merging results from submittal revisions ({submittalIdentifier.ItemId}) fetch since exception was thrown");
                return;
            }

            var remoteSubmittalRevisions = new List<Submittal>();
            List<Submittal> localSubmittalRevisions = await SubmittalService.GetSubmittalRevisionsAsync(submittalIdentifier, false, token).ConfigureAwait(false);

            // All local revisions are deleted before the remote ones are written, so revisions
            // removed on the server disappear locally.
            await Repository.DeleteMany(localSubmittalRevisions, token).ConfigureAwait(false);

            foreach (var expandedSubmittalDto in result)
            {
                // Each revision is stored without a client id, because the value is cleared before
                // mapping.
                expandedSubmittalDto.SubmittalDto.ClientId = null;

                var remoteSubmittal = TeamMapper.Instance.Map<Submittal>(expandedSubmittalDto.SubmittalDto);
                await SubmittalService.MergeSubmittalData(expandedSubmittalDto, token).ConfigureAwait(false);
                remoteSubmittalRevisions.Add(remoteSubmittal);
            }

            // The revisions are written in one batch after each one's related data has been
            // merged.
            await Repository.UpsertAll(remoteSubmittalRevisions, token).ConfigureAwait(false);
            EventAggregator.GetEvent<RevisionsSyncSuccessfulEvent>().Publish(submittalIdentifier);
        }
        #endregion

        #region Helper Methods       
        /// <summary>
        /// Hands the whole list to the submittal service only when at least one non-null submittal
        /// has PackageId 0. Otherwise the same list comes back untouched.
        /// </summary>
        public async Task<List<Submittal>> AttemptToResolveMissingPackageIds(List<Submittal> dirtySubmittals)
        {
            // Only try to resolve package ids when a submittal has a PackageId of 0
            if (dirtySubmittals.Any(x => x?.PackageId == 0))
                return await SubmittalService.AttemptToResolveMissingPackageIds(dirtySubmittals).ConfigureAwait(false);

            return dirtySubmittals;
        }        
        #endregion
    }
}
