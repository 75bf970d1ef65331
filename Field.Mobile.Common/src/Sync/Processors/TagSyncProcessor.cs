/*
 * Keeps project tags in step between the local store and the server in both directions. A pull
 * fetches the project's tags, merges them into the local repository, then restores local deletions
 * and pending sends and repairs relationship links to tags. A push takes a push lock, groups
 * pending tags by project and posts each one. Each server reply is written back by client id, and
 * the server id is copied onto relationships that point at the tag. Tag and relationship
 * repositories are shared by both paths, and each stage reports its outcome through the event
 * aggregator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.Models.TagManagement;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync.Interfaces;
using Unity;
using DralaRix.Telemetry;

namespace Field.Mobile.Common.Sync.Processors
{
    public class TagSyncProcessor : 
        BaseSyncProcessor<ITagRepository, Tag>, 
        ITagSyncProcessor
    {
        [Dependency]
        public IRelationshipRepository RelationshipRepository { get; set; }

        protected override string GetRequestUri(object identifier) =>
            RequestUriBuilder.BuildEndpoint((ProjectIdentifier)identifier, "Tags");

        /// <summary>
        /// A null identifier ends the pull quietly, with no fetch and no success event; any other
        /// identifier must be a ProjectIdentifier or the cast throws.
        /// </summary>
        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            if (identifier == null)
                return;

            await PullTags((ProjectIdentifier)identifier, userRequested, token).ConfigureAwait(false);
        }

        private async Task PullTags(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            var requestUri = GetRequestUri(projectIdentifier);
            var response = 
                await TryFetchRemoteEntities<List<TagDto>>(
                    requestUri, 
                    "Tag", 
                    AppSettingService.SyncDelay.TagSyncDelaySeconds, 
                    token, 
                    userRequested)
                .ConfigureAwait(false);

            var tagDtos = response.Result;

            // A null result means the fetch failed, so the local data is left untouched and no
            // success event is raised.
            if (tagDtos == null) 
            {
                Logger.Log("Not merging results from Project tag fetch since exception was thrown");
                return;
            }
            
            // Deleted server tags are dropped here, so the merge sees only live ones. Each kept
            // tag is stamped with the project, enterprise and business unit of the request.
            var remoteTags = tagDtos
                .Where(x => !x.IsDeleted)
                .Select(x =>
                {
                    var f = TeamMapper.Instance.Map<Tag>(x);
                    f.ProjectId = projectIdentifier.ProjectId;
                    f.EnterpriseId = projectIdentifier.EnterpriseId;
                    f.BusinessUnitId = projectIdentifier.BusinessUnitId;
                    return f;
                })
                .ToList();

            // Get all Local Tags and Merge from Tags Take from server
            var localTags = await Repository.GetTagsByProjectId(projectIdentifier.ProjectId, token);

            // Both pending lists are read before SimpleMerge so that local changes not yet sent
            // survive the server's version of the same rows.
            var pendingDelete = await Repository.GetAllPendingDelete(token);
            
            var pendingSend = await Repository.GetAllPendingSend(token);
            var pendingSendList = pendingSend.ToList();

            await Repository.SimpleMerge(localTags, remoteTags, token);
            
            // The saved pending-delete rows are written back after the merge.
            if (!pendingDelete.IsNullOrEmpty())
            {
                // Mark items as deleted again that were marked for deletion from the merge
                await Repository.UpsertAll(pendingDelete.ToList(), token);
            }
            
            if (!pendingSendList.IsNullOrEmpty()) 
            {
                // The loop walks a copy because the body removes and adds items in
                // pendingSendList, and changing a List while a foreach runs over it throws
                // InvalidOperationException.
                foreach (var pendingSendItem in pendingSendList.ToList())
                {
                    // A tag with a nonzero Id already has its server record and is only marked as
                    // sent.
                    if (pendingSendItem.Id != 0)
                    {
                        pendingSendItem.MarkAsSent();
                    }
                    else
                    {
                        // update all pending send tags with their canonical information
                        var localTag = await Repository
                            .GetTagByClientId(pendingSendItem.ClientId, token);
                        // A tag with Id 0 is looked up by ClientId. If the merge has since stored
                        // a row with a server Id, that row takes the old entry's place in the
                        // list, so the upsert below writes the canonical row. Tags with no such
                        // row stay in the list unchanged.
                        if (localTag != null && localTag.Id != 0)
                        {
                            localTag.MarkAsSent();
                            pendingSendList.Remove(pendingSendItem);
                            pendingSendList.Add(localTag);
                            var localRelationships =
                                await RelationshipRepository
                                    .GetAllRelationshipsByRelatedEntityClientId(localTag.ClientId, token);
                            if (!localRelationships.IsNullOrEmpty())
                            {
                                foreach (var relationship in localRelationships)
                                {
                                    if (relationship.RelatedEntityClientId == Guid.Empty)
                                    {
                                        relationship.RelatedEntityClientId = localTag.ClientId;
                                        await RelationshipRepository.Upsert(relationship, token);
                                    }
                                }
                            }
                        }
                    }
                }
                // The list is written only after the loop has finished, so it holds both the
                // marked items and the replacements.
                await Repository.UpsertAll(pendingSendList, token);
            }

            // Update relationships with ClientIds as Id in case they got updated Ids
            foreach (var tag in remoteTags)
            {
                var localRelationships =
                    await RelationshipRepository.GetAllRelationshipsByRelatedEntityId(tag.Id, token);
                if (!localRelationships.IsNullOrEmpty())
                {
                    foreach (var relationship in localRelationships)
                    {
                        if (relationship.RelatedEntityClientId == Guid.Empty)
                        {
                            relationship.RelatedEntityClientId = tag.ClientId;
                            await RelationshipRepository.Upsert(relationship, token);
                        }
                    }
                }
            }


            // Raised only after a merge completes; the early returns above raise nothing.
            EventAggregator.GetEvent<SyncSuccessfulEvent<SyncKey>>().Publish(SyncKey.Tags);
        }
        
        /// <summary>
        /// When another push holds the lock, the request returns NotAttempted at once instead of
        /// waiting.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            bool pushLockObtained = TryGetPushLock();

            if (pushLockObtained)
            {
                return await StartPushAsync(token);
            }

            return FinishPush(PushResultType.NotAttempted, $"[{nameof(TagSyncProcessor)}.Push] Push already running. Ignoring new push request.");
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log($"[{nameof(TagSyncProcessor)}.{nameof(StartPushAsync)}] Push starting...");

            var dirtyTags = await 
                Repository
                    .GetAllPendingSend(token).ConfigureAwait(false);

            // An empty pending list and a failed connection check both end as NotAttempted.
            if (!dirtyTags.Any())
            {
                return FinishPush(PushResultType.NotAttempted, 
                    $"[{nameof(TagSyncProcessor)}.{nameof(StartPushAsync)}] No dirty records to push");
            }

            var isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.NotAttempted,
                    $"[{nameof(TagSyncProcessor)}.{nameof(StartPushAsync)}] Offline. Push aborted.");
            }
            
            try
            {
                // Every pending tag is posted in one call. An exception that escapes it falls to
                // the handlers below, which raise the post-state event and return Failed.
                var createdTagsPushResult = 
                    await PushNewTags(dirtyTags.ToList(), token);

                var pushResult = FinishPush(PushResultType.Succeeded,
                    $"[{nameof(TagSyncProcessor)}.{nameof(StartPushAsync)}] Push complete!");
                return pushResult;
            }
            catch (OperationCanceledException e)
            {
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, default(ProjectItemIdentifier), false));
                return FinishPush(PushResultType.Failed, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, default(ProjectItemIdentifier), false));
                return FinishPush(PushResultType.Failed, e.Message);
            }
        }

        /// <summary>
        /// Results are folded into one PushResult that starts as Succeeded and absorbs each tag's
        /// result through CollectResults.
        /// </summary>
        private async Task<PushResult> PushNewTags(List<Tag> tags, CancellationToken token)
        {
            var finalResult = new PushResult()
            {
                PushResultType = PushResultType.Succeeded,
                Message = "Push complete"
            };

            // Tags are split by the ProjectIdentifier built from each one. Groups are handled one
            // after another, and the tags inside a group are posted at the same time through
            // Task.WhenAll.
            var groupedRecords = tags.GroupBy(d => new ProjectIdentifier(d));
            foreach (var projectGroup in groupedRecords)
            {
                var pushTasksQuery = projectGroup.Select(photo =>
                    PushTag(projectGroup.Key, photo, token));

                var tasksArray = pushTasksQuery.ToArray();

                var pushResults = await Task.WhenAll(tasksArray);
                foreach (var result in pushResults)
                {
                    finalResult = finalResult.CollectResults(result);
                }
            }

            // The success or failure event carries the client ids of all tags passed in, not just
            // those whose own post had that outcome. Any other final type raises neither event.
            if (finalResult.PushResultType == PushResultType.Succeeded)
            {
                var successIds = tags.Select(x => x.ClientId).ToList();
                EventAggregator.GetEvent<TagSyncSuccessfulEvent>().Publish(successIds);
            }
            else if (finalResult.PushResultType == PushResultType.Failed)
            {
                var failedIds = tags.Select(x => x.ClientId).ToList();
                EventAggregator.GetEvent<TagSyncFailedEvent>().Publish(failedIds);
            }

            return finalResult;
        }

        /// <summary>
        /// One tag is posted to the project's Tags/Create endpoint.
        /// </summary>
        private async Task<PushResult> PushTag(ProjectIdentifier projectIdentifier, Tag recordPendingPush, CancellationToken token)
        {
            var tagDto = 
                TeamMapper.Instance.Map<TagDto>(recordPendingPush);
            var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "Tags/Create");

            try
            {
                using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token))
                {
                    // This throws OperationCanceledException, which the TaskCanceledException
                    // handler below does not match, so a cancellation found here reaches
                    // StartPushAsync.
                    cts.Token.ThrowIfCancellationRequested();

                    using (Logger.LogTimer($"[{nameof(TagSyncProcessor)}.{nameof(PushTag)}] - " +
                                $"[{nameof(tagDto.ClientId)} : {tagDto.ClientId}]"))
                    {
                        var response = await RestService.Post<TagDto, MobileResponse<TagDto>>(requestUri, tagDto, token);
                        var result = await ProcessPushResult(response, recordPendingPush, token);
                        return result;
                    }
                }
            }
            catch (System.Threading.Tasks.TaskCanceledException e)
            {
                using (Logger.LogTimer($"[{nameof(TagSyncProcessor)}.{nameof(PushTag)}]  - " +
                                       $"Post Cancelled - [DB item : {tagDto}]"))
                {
                    await Repository.UpdateFailedToSend(tagDto.ClientId, token).ConfigureAwait(false);
                }

                return FinishPush(PushResultType.Cancelled, $"The task was cancelled: {e.Message}");
            }
            catch (ServerErrorException serverErrorException)
            {
                using (Logger.LogTimer($"[{nameof(TagSyncProcessor)}.{nameof(PushTag)}]  - " +
                                       $"Post Failed - [DB item : {tagDto}]"))
                {
                    await Repository.UpdateFailedToSend(tagDto.ClientId, token).ConfigureAwait(false);
                }
                return FinishPush(PushResultType.Failed, $"Internal server error: {serverErrorException.InternalServerErrorMessage.Message}");
            }
        }

        private async Task<PushResult> ProcessPushResult(
            MobileResponse<TagDto> response, 
            Tag record, 
            CancellationToken token
        )
        {
            // A null response fails without changing the tag's local state.
            if (response == null)
            {
                return FinishPush(PushResultType.Failed, $"[{nameof(TagSyncProcessor)}.{nameof(ProcessPushResult)}] - " +
                                                              "Error - result is null");
            }

            // The tag is rebuilt from the server's copy, which is what carries the server Id.
            var tagRecord =
                TeamMapper.Instance.Map<Tag>(response.Result);

            if (!response.HasError)
            {
                if (tagRecord != null)
                {
                    // The server copy is written over the local row with the same ClientId.
                    tagRecord.MarkForSending();
                    await Repository.UpsertByClientId(tagRecord, token)
                        .ConfigureAwait(false);
                    
                    Logger.Log($"POST of {response.Result} success");
                    
                    // Relationships that refer to this tag by client id get the new server Id.
                    // This matters when the tag was first created offline.
                    var localRelationships = await RelationshipRepository.GetAllRelationshipsByRelatedEntityClientId(tagRecord.ClientId, token);
                    if (!localRelationships.IsNullOrEmpty())
                    {
                        foreach (var relationship in localRelationships)
                        {
                            relationship.RelatedEntityId = tagRecord.Id;
                            await RelationshipRepository.Upsert(relationship, token);
                        }
                    }

                    return FinishPush(PushResultType.Succeeded, "Tag post success");
                }

                Logger.Log("tagRecord is null");
                Telemetry.TrackEvent("Common", "TagSyncProcessor", "PushError");
                return FinishPush(PushResultType.Failed, "tagRecord is null");
            }

            // The failed-to-send mark uses the server copy's ClientId when there is one and falls
            // back to the record that was sent. If both are null, only the log and telemetry run.
            if (tagRecord != null)
            {
                await Repository.UpdateFailedToSend(tagRecord.ClientId, token)
                    .ConfigureAwait(false);
            }
            else if (record != null)
            {
                await Repository.UpdateFailedToSend(record.ClientId, token)
                    .ConfigureAwait(false);
            }
            
            Logger.Log("Errors from posting");
            Telemetry.TrackEvent("Common", "TagSyncProcessor", "PushError");
            
            return FinishPush(PushResultType.Failed, response.ErrorMessage);

        }

        /// <summary>
        /// The result lists pending tags first, then failed ones, each wrapped with its Id and
        /// Name.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            // Get items that are currently syncing
            var pending = await Repository.GetAllPendingSend(token).ConfigureAwait(false);
            var errored = await Repository.GetAllFailedToSend(token).ConfigureAwait(false);


            var syncingTags = pending
                .Select(CreateSyncingEntity)
                .ToList();
            syncingTags.AddRange(errored.Select(CreateSyncingEntity));
            
            return syncingTags;
        }
        
        private SyncingEntity CreateSyncingEntity(Tag tag) =>
            new SyncingEntity(tag,
                tag.Id,
                tag.Name, SyncableEntityType.Tag);

        /// <summary>
        /// Checks the same pending-send list that StartPushAsync pushes.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            var dirtyTags = await
                Repository
                    .GetAllPendingSend(token).ConfigureAwait(false);
            return dirtyTags.Any();
        }
    }
}
