/*
 * Sends comments that are pending send to the server, one at a time, and reports what is still
 * pending or has failed. Push takes a static flag lock and hands off to StartPushAsync, which
 * reads the pending list, checks connectivity, then looks up each comment's parent RFI, submittal
 * or issue to build its endpoint and posts it. A clean response stores the server copy, and a
 * server-reported error marks the comment failed. Either way PostCommentEvent is raised with the
 * parent's identifier. Every return from StartPushAsync goes through FinishPush, which clears the
 * flag. GetCurrentlyPushingAndErrored and HasPendingPush only read the repository.
 */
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
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Models;
using Prism.Events;
using Unity;
using DralaRix.Telemetry;

namespace Field.Mobile.Common.Sync.Processors
{
    /// <summary>
    /// Sends comments pending send to the endpoint of their RFI, submittal or issue, one at a time,
    /// marking each as sent or failed.
    /// </summary>
    public class CommentSyncProcessor : ICommentSyncProcessor, IPushRecords
    {
        /// <summary>
        /// Separate from the base class lock, so a comment push can run alongside other processors'
        /// pushes.
        /// </summary>
        private static readonly object PushLock = new object();
        /// <summary>
        /// Read and written only inside lock (PushLock). Because it is static, one running push
        /// blocks every instance of this class in the process.
        /// </summary>
        private static bool _isPushing;

        [Dependency] public ILogger Logger { get; set; }

        [Dependency] public IRestService RestService { get; set; }

        [Dependency] public ICommentRepository CommentRepository { get; set; }

        [Dependency] public IConnectionService TeamConnectionService { get; set; }

        [Dependency] public IRfiRepository RfiRepository { get; set; }

        [Dependency] public ISubmittalRepository SubmittalRepository { get; set; }

        [Dependency] public IIssueRepository IssueRepository { get; set; }

        [Dependency] public IEventAggregator EventAggregator { get; set; }

        public async Task<PushResult> Push(CancellationToken token)
        {
            // Only the caller that flips the flag from false to true gets true, so two overlapping
            // calls yield one push and one NotAttempted result.
            var pushLockObtained = TryGetPushLock();

            if (pushLockObtained)
            {
                // The lock is released inside StartPushAsync on every return path.
                try
                {
                    return await StartPushAsync(token);
                }
                catch
                {
                    // StartPushAsync catches everything inside its loop, so this mainly covers a
                    // throw from the pending-list read or the connection check, which would
                    // otherwise leave the flag set and refuse every later push.
                    ReleasePushLock();
                    throw;
                }
            }

            // The flag is left alone here because the running push owns it and clears it when it
            // finishes.
            return new PushResult
            {
                PushResultType = PushResultType.NotAttempted,
                Message = "[COMMENTS.PUSH] Push already running. Ignoring new push request."
            };
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            // The list is read once, so comments that become pending during the loop wait for the
            // next push.
            var dirtyComments = await CommentRepository.GetAllCommentsPendingSend(token)
                .ConfigureAwait(false);

            if (!dirtyComments.Any())
            {
                return FinishPush(PushResultType.NotAttempted, "[COMMENTS.PUSH] No dirty comments to push");
            }

            // Checked after the empty test so that having nothing to send reports no pending
            // comments even when offline.
            var isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);

            if (!isOnline)
            {
                return FinishPush(PushResultType.NotAttempted, "[COMMENTS.PUSH] Offline. Push aborted.");
            }

            try
            {
                // Each post is awaited before the next comment starts, so comments reach the
                // server in the order the repository returned them.
                foreach (var comment in dirtyComments)
                {
                    // An entity type outside the three handled ones leaves this at its default
                    // before the endpoint is built.
                    ProjectItemIdentifier entityIdentifier = default;

                    switch (comment.EntityType)
                    {
                        case CommentEntityType.Rfi:
                            var relatedRfi = await RfiRepository.Read(comment.EntityId, token)
                                .ConfigureAwait(false);
                            entityIdentifier = new ProjectItemIdentifier(relatedRfi);
                            break;
                        case CommentEntityType.Submittal:
                            var relatedSubmittal = await SubmittalRepository.Read(comment.EntityId, token)
                                .ConfigureAwait(false);
                            entityIdentifier = new ProjectItemIdentifier(relatedSubmittal);
                            break;
                        case CommentEntityType.Issue:
                            var relatedIssue = await IssueRepository.Read(comment.EntityId, token)
                                .ConfigureAwait(false);
                            entityIdentifier = new ProjectItemIdentifier(relatedIssue);
                            break;
                    }

                    var requestUri = RequestUriBuilder.BuildEndpoint(entityIdentifier, "comments");
                    var commentDto = Comment.MapToDto(comment);

                    try
                    {
                        // Sent to the "comments" path under the parent item's endpoint, so a
                        // comment on an issue posts to that issue's comments.
                        var result = await RestService.Post<CommentDto, MobileResponse<CommentDto>>(requestUri, commentDto, token)
                            .ConfigureAwait(false);

                        if (!result.HasError)
                        {
                            Logger.Log($"[COMMENT.PUSH] Updating {result.Result} as sent");
                            // The comment in the server's response, not the local one, is what
                            // gets stored.
                            var updatedComment = Comment.MapFromDto(result.Result);
                            await CommentRepository.UpdateFromServer(updatedComment, token)
                                .ConfigureAwait(false);
                            EventAggregator.GetEvent<PostCommentEvent>().Publish(entityIdentifier);
                        }
                        else
                        {
                            // A server-reported error marks the comment failed so it leaves the
                            // pending list; the event still fires so the screen refreshes.
                            await CommentRepository.UpdateFailedToSend(comment, token)
                                .ConfigureAwait(false);
                            Telemetry.TrackEvent("Common", nameof(CommentSyncProcessor), "PushError");
                            EventAggregator.GetEvent<PostCommentEvent>().Publish(entityIdentifier);
                        }
                    }
                    catch (ServerErrorException e)
                    {
                        // The comment is neither stored nor marked failed, and the loop moves on
                        // to the next comment. Any other exception type skips this catch and ends
                        // the whole loop.
                        Telemetry.TrackException("[COMMENT.PUSH]", e);
                    }
                }
                // Succeeded only means the loop finished; single comments may have failed.
                return FinishPush(PushResultType.Succeeded, "[COMMENT.PUSH] Push complete!");
            }
            catch (OperationCanceledException e)
            {
                // Cancellation can come from any awaited call in the loop. Comments already
                // handled keep their updated state, and the rest stay as they were.
                return FinishPush(PushResultType.Failed, e.Message);
            }
            catch (Exception e)
            {
                // Any other exception stops the loop, so the remaining comments are not posted in
                // this push.
                LogException(nameof(StartPushAsync), e);
                return FinishPush(PushResultType.Failed, e.Message);
            }
        }

        /// <summary>
        /// Pending comments come first, then failed ones; a comment in both would show twice.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingComments = await CommentRepository.GetAllCommentsPendingSend(token)
                .ConfigureAwait(false);

            var erroredComments = await CommentRepository.GetAllCommentsWithSendError(token)
                .ConfigureAwait(false);

            // Pending and errored entries are built by the same mapper, so callers can tell them
            // apart only through the comment's own state.
            var syncingComments = pendingComments.Select(CreateSyncingEntityFromComment).ToList();
            syncingComments.AddRange(erroredComments.Select(CreateSyncingEntityFromComment));

            return syncingComments;
        }

        private SyncingEntity CreateSyncingEntityFromComment(Comment comment)
        {
            // The parent's id is passed as comment.EntityId, and the parent's type comes from
            // MapCommentTypeToWorkItemType.
            return new SyncingEntity(comment, comment.Id, comment.CommentText, SyncableEntityType.Comment, comment.EntityId, null, MapCommentTypeToWorkItemType(comment.EntityType), comment.EnterpriseId);
        }

        private WorkItemEntityType MapCommentTypeToWorkItemType(CommentEntityType commentType)
        {
            // Zero is the fallback for an unmapped comment entity type.
            var workItemEntityType = (WorkItemEntityType)0;

            // Names map one to one, so CommentEntityType.Issue gives WorkItemEntityType.Issue. Any
            // other value keeps the zero fallback.
            switch (commentType)
            {
                case CommentEntityType.Submittal:
                    workItemEntityType = WorkItemEntityType.Submittal;
                    break;
                case CommentEntityType.Rfi:
                    workItemEntityType = WorkItemEntityType.Rfi;
                    break;
                case CommentEntityType.Issue:
                    workItemEntityType = WorkItemEntityType.Issue;
                    break;
            }

            return workItemEntityType;
        }

        /// <summary>
        /// Same check-and-set as the base class, but it uses this class's own static fields, so the
        /// two flags never block each other.
        /// </summary>
        private bool TryGetPushLock()
        {
            lock (PushLock)
            {
                if (_isPushing)
                {
                    return false;
                }

                _isPushing = true;
                return true;
            }
        }

        private void ReleasePushLock()
        {
            lock (PushLock)
            {
                _isPushing = false;
            }
        }

        /// <summary>
        /// Writes the message to the logger and sends the exception to telemetry under the given
        /// action name with an empty property set.
        /// </summary>
        protected void LogException(string action, Exception e)
        {
            Logger.Log("Exception fetching remote data: " + e.Message);
            Telemetry.TrackException(action, e, new Dictionary<string, string>());
        }

        /// <summary>
        /// The flag is cleared before the result is built, so a new Push can start as soon as this
        /// returns.
        /// </summary>
        private PushResult FinishPush(PushResultType resultType, string message)
        {
            ReleasePushLock();
            return new PushResult
            {
                PushResultType = resultType,
                Message = message
            };
        }

        /// <summary>
        /// Reads without the push lock, so the answer can change while a push is running.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            // True when at least one comment is pending, whether or not a push is running.
            var dirtyComments = await CommentRepository.GetAllCommentsPendingSend(token);
            return dirtyComments.Any();
        }
    }
}
