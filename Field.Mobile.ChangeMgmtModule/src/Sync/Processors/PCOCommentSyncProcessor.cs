/*
 * Sends locally queued PCO comments to the server; pulling is a no-op, so comments only travel
 * from device to server here. Push takes a push lock, and StartPushAsync then reads pending
 * comments and groups them by PCO. It resolves each group's project from the stored PCO view and
 * sends each comment to the create, update or delete endpoint according to its local state. Each
 * outcome is written back through the repository as sent, failed or deleted, and events are
 * published for listeners. HasPendingPush and GetCurrentlyPushingAndErrored report queue state
 * without sending anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.DTOs.ChangeManagement.Comments;
using Field.DTOs.Enums;
using Field.Mobile.ChangeMgmtModule.Sync.Interface;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.Common.Services;
using Unity;
using Field.Models;
using Field.Mobile.Common.Enums;

namespace Field.Mobile.ChangeMgmtModule.Sync.Processors
{
    public class PCOCommentSyncProcessor : BaseSyncProcessor<IPCOCommentRepository, PCOComment>,
        IPCOCommentSyncProcessor
    {
        #region Constructors

        #endregion

        #region Properties

        /// <summary>
        /// Injected by Unity; used to find the enterprise, project and business unit that a
        /// comment's PCO belongs to.
        /// </summary>
        [Dependency]
        public IPCOViewRepository PCOViewRepository { set; get; }

        /// <summary>
        /// Injected by Unity; receives a per-comment error entry when the server reports an
        /// internal error.
        /// </summary>
        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { set; get; }

        #endregion

        #region Methods

        protected override string GetRequestUri(object identifier)
        {
            // The identifier must be a ProjectIdentifier, because the cast throws
            // InvalidCastException for any other type.
            return RequestUriBuilder.BuildEndpoint(
                (ProjectIdentifier) identifier,
                "change/ChangeOrders");
        }

        public async Task<Common.Sync.Interfaces.PushResult> Push(CancellationToken token)
        {
            // Only one push runs at a time; a second caller gets an immediate None result instead
            // of waiting for the running push.
            bool pushLockObtained = TryGetPushLock();
            if (pushLockObtained)
                return await ReleasePushLockOnException(() => StartPushAsync(token)).ConfigureAwait(false);
            else
                return FinishPush(PushResultType.None, "[PCO.PUSH] Push already running. Ignoring new push request.");
        }

        public override Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            // Comments are never pulled here, so this completes at once for any input.
            return Task.CompletedTask;
        }

        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            // Counts every pending record, including ones with an empty PCOId that StartPushAsync
            // skips, so this can report true while a push sends nothing.
            var dirty = await Repository.GetAllRecordsPendingSend(token, false);

            return dirty.Any();
        }

        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            List<PCOComment> pendingPCOComments = await Repository.GetAllRecordsPendingSend(token, false).ConfigureAwait(false);
            List<PCOComment> erroredPCOComments = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);

            var syncingPCOComments = pendingPCOComments
                .Select(CreateSyncingEntityFromPCOComment)
                .ToList();

            // Pending comments come first in the list and errored comments follow them.
            syncingPCOComments.AddRange(erroredPCOComments.Select(CreateSyncingEntityFromPCOComment));

            return syncingPCOComments;
        }
        #endregion

        #region Private Methods

        protected async Task<Common.Sync.Interfaces.PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[PCOComment.PUSH] Push starting...");

            var pending = await Repository.GetAllRecordsPendingSend(token, true).ConfigureAwait(false);
            // Comments not yet linked to a PCO (empty PCOId) stay in the queue untouched for a
            // later push.
            var pendingSend = pending.Where(x => x.PCOId != Guid.Empty);

            if (!pendingSend.Any())
            {
                return FinishPush(PushResultType.None, "[PCOComment.PUSH] No dirty records to push");
            }

            // The connection is probed only once there is something to send;
            // CancellationToken.None keeps the caller's token from cancelling the check itself.
            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.None, "[PCOComment.PUSH] Offline. Push aborted.");
            }

            try
            {
                // Group comments by PCO Id
                var groupedDirtyPCOComments = pendingSend.GroupBy(x => x.PCOId);

                // For each PCO sync the pco comments
                foreach (var pcoCommentsToSend in groupedDirtyPCOComments)
                {
                    //Get Project ID From the first of the list
                    var firstComment = pcoCommentsToSend.First();
                    (ProjectIdentifier identifier, bool foundView) = await CreateProjectIdentifier(firstComment.PCOId, token);

                    // Checking for null Project Identifier and continue the push for all other views.
                    if (!foundView)
                    {
                        // If the PCO view is missing or still waiting to be sent itself, the whole
                        // group is skipped and stays pending, while other PCOs' groups still push.
                        continue;
                    }

                    foreach (PCOComment pendingSendPCOComment in pcoCommentsToSend)
                    {
                        // If item is pending delete, attempt to push delete and do nothing else.
                        if (pendingSendPCOComment.IsPendingDelete)
                        {
                            // A pending delete goes only to the delete endpoint, even if the
                            // comment also has unsent edits.
                            await PushDeletePCOComment(pendingSendPCOComment, identifier, token).ConfigureAwait(false);
                        }
                        else
                        {
                            string newPCOCommentError;
                            // An empty Id means the server has never assigned one, so the comment
                            // is created; a successful create stores the server Id, so later edits
                            // take the update path.
                            if (pendingSendPCOComment.Id == Guid.Empty)
                                newPCOCommentError = await PushNewPCOComment(pendingSendPCOComment, identifier, token).ConfigureAwait(false);
                            else
                                newPCOCommentError = await PushUpdatedPCOComment(pendingSendPCOComment, identifier, token).ConfigureAwait(false);
                        }
                    }
                }

                // Success is returned even when single comments failed, because each failure is
                // recorded on that comment as a failed send; only an exception escaping a send
                // method ends the loop early.
                return FinishPush(PushResultType.Success, "[PCOComment.PUSH] Push complete!");
            }
            catch (OperationCanceledException e)
            {
                // Cancellation is not logged, but it publishes the same post-state event as other
                // errors, with no item identifier.
                EventAggregator.GetEvent<PostProjectItemEvent>()
                    .Publish(new ProjectItemPostStateChanged(false, true, null));
                return FinishPush(PushResultType.Error, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);
                EventAggregator.GetEvent<PostProjectItemEvent>()
                    .Publish(new ProjectItemPostStateChanged(false, true, null));
                return FinishPush(PushResultType.Error, e.Message);
            }
        }

        protected async Task<string> PushNewPCOComment(PCOComment pcoComment, ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // For example, a PCOId of g produces the path Change/ChangeOrders/g/comments/Create
            // under the project endpoint.
            string requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"{"Change/ChangeOrders"}/{pcoComment.PCOId}/{"comments"}/{"Create"}");

            PcoCommentCreateDto pcoCommentToSendDto = TeamMapper.Instance.Map<PcoCommentCreateDto>(pcoComment);

            try
            {
                var result = await RestService.Post<PcoCommentCreateDto, MobileResponse<PcoCommentCreateResponseDto>>(
                    requestUri, pcoCommentToSendDto, token).ConfigureAwait(false);

                // Success requires a response, a result body and no error flag; the local record
                // then takes the server's Id, action date and author details before it is saved.
                if (result?.Result != null && !result.HasError)
                {
                    pcoComment.MarkAsSent();
                    pcoComment.Id = result.Result.Id;
                    pcoComment.Timestamp = result.Result.ActionDate;
                    pcoComment.UserFullName = result.Result.UserFullName;
                    pcoComment.UserOrganization = result.Result.UserOrganization;
                    await Repository.Upsert(pcoComment, token).ConfigureAwait(false);

                    // Listeners are told which PCO and comment were posted; the second identifier
                    // is always empty for comments.
                    EventAggregator.GetEvent<PCOPostEvent>().Publish(
                        new ChangePostStateChanged(pcoComment.PCOId, Guid.Empty, pcoComment.Id, true, false, ChangeEventType.Comment));
                }
                else
                {
                    // An error response marks the comment as failed and saves it, so it counts as
                    // errored. Exceptions other than ServerErrorException are not caught here and
                    // abort the whole push in StartPushAsync.
                    pcoComment.MarkAsFailedSend();
                    await Repository.Upsert(pcoComment, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(pcoComment, token);
            }

            return null;
        }

        protected async Task<string> PushUpdatedPCOComment(PCOComment pcoComment, ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            string requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"{"Change/ChangeOrders"}/{pcoComment.PCOId}/{"comments"}/{"Update"}");

            // The update goes to the same comment path as create, ending in Update instead of
            // Create.
            PcoCommentUpdateDto pcoCommentToSendDto = TeamMapper.Instance.Map<PcoCommentUpdateDto>(pcoComment);

            try
            {
                var result = await RestService.Post<PcoCommentUpdateDto, MobileResponse<PcoCommentUpdateResponseDto>>(
                    requestUri, pcoCommentToSendDto, token).ConfigureAwait(false);

                if (result?.Result != null && !result.HasError)
                {
                    // Unlike create, nothing from the update response is copied back; the comment
                    // is only marked as sent.
                    pcoComment.MarkAsSent();
                    await Repository.Upsert(pcoComment, token).ConfigureAwait(false);

                    EventAggregator.GetEvent<PCOPostEvent>().Publish(
                        new ChangePostStateChanged(pcoComment.PCOId, Guid.Empty, pcoComment.Id, true, false, ChangeEventType.Comment));
                }
                else
                {
                    pcoComment.MarkAsFailedSend();
                    await Repository.Upsert(pcoComment, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(pcoComment, token);
            }

            return null;
        }

        protected async Task<string> PushDeletePCOComment(PCOComment pcoComment, ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            string requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"{"Change/ChangeOrders"}/{pcoComment.PCOId}/{"comments"}/{"delete"}");
            // Only the server Id is sent, so the comment's other fields play no part in a delete.
            PcoCommentDeleteDto pcoCommentDeleteDto = new PcoCommentDeleteDto() { Id = pcoComment.Id };

            try
            {
                var result = await RestService.Post<PcoCommentDeleteDto, MobileResponse<object>>(
                    requestUri, pcoCommentDeleteDto, token).ConfigureAwait(false);

                // The response body is untyped, so only the response itself and its error flag are
                // checked, not a result value.
                if (result != null && !result.HasError)
                {
                    pcoComment.MarkAsSent();
                    // On success the local row is removed instead of saved, and the delete event
                    // identifies the comment by its ClientId.
                    await Repository.Delete(pcoComment, token).ConfigureAwait(false);

                    EventAggregator.GetEvent<PCODeleteEvent>().Publish(
                        new ChangePostStateChanged(pcoComment.PCOId, pcoComment.ClientId, true, false, ChangeEventType.Comment));
                }
                else
                {
                    pcoComment.MarkAsFailedSend();
                    await Repository.Upsert(pcoComment, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(pcoComment, token);
            }

            return null;
        }

        private SyncingEntity CreateSyncingEntityFromPCOComment(PCOComment pcoComment)
        {
            // Entries are built only from the comment and its PCO; the numeric arguments are
            // always zero.
            return new SyncingEntity(
                pcoComment,
                0,
                nameof(PCOComment),
                SyncableEntityType.PCOComment,
                0,
                pcoComment.PCOId,
                WorkItemEntityType.PCO,
                0);
        }

        /// <summary>
        /// Returns a default identifier with false when the PCO cannot be used yet, and callers
        /// must check the flag before using the identifier.
        /// </summary>
        private async Task<(ProjectIdentifier projectIdentifier, bool foundPCOView)> CreateProjectIdentifier(Guid pcoId, CancellationToken token)
        {
            PCOView pcoView = await PCOViewRepository.ReadByClientId(pcoId, token).ConfigureAwait(false);

            // A PCO still pending send may not exist on the server, so its comments wait until it
            // has been pushed.
            if (pcoView == null || pcoView.IsPendingSend)
                return (new ProjectIdentifier(), false);

            ProjectIdentifier projectIdentifier = new ProjectIdentifier()
            {
                EnterpriseId = pcoView.EnterpriseId,
                ProjectId = pcoView.ProjectId,
                BusinessUnitId = pcoView.BusinessUnitId
            };

            return (projectIdentifier, true);
        }

        /// <summary>
        /// Handles a ServerErrorException from any of the three send methods: the comment is saved
        /// as failed, and an error entry is stored under the comment's ClientId and its PCO.
        /// </summary>
        private async Task ProcessServerError(PCOComment pcoComment, CancellationToken token)
        {
            Logger.Log("[PCOComment.PUSH] Server Error");

            pcoComment.MarkAsFailedSend();
            await Repository.Upsert(pcoComment, token).ConfigureAwait(false);

            List<TeamError> errors = new List<TeamError>() {
                    new TeamError() { ClientId = pcoComment.ClientId, ItemClientId = pcoComment.PCOId, Message = "Server Internal Error" } };

            await TeamErrorRepository.UpsertItemTeamErrors(errors, token).ConfigureAwait(false);

            // The event names the owning PCO, so listeners can find the item that failed; the
            // numeric part is zero.
            ProjectItemIdentifier identifier = new ProjectItemIdentifier(0, pcoComment.PCOId, WorkItemEntityType.PCO);

            EventAggregator.GetEvent<PostProjectItemEvent>()
                .Publish(new ProjectItemPostStateChanged(false, true, identifier));
        }
        #endregion
    }
}
