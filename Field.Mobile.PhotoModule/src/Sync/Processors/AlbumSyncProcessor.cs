/*
 * Synchronises photo albums for a project between the local repository and the server. Pull
 * fetches a project item's album DTOs and does one of three things: it clears local albums when
 * access is unauthorized, it upserts them while skipping albums waiting to be deleted, or it
 * reports failure, publishing an event in each case. Push runs only when records are pending and
 * the device is online; it posts new albums first, concurrently within each project, and then
 * posts deletions one request per project. A list of failed delete IDs is shared across the
 * project groups and decides whether the delete step counts as Complete, Incomplete or Failure.
 * The remaining helpers publish post-state events and list pending or errored albums for a syncing
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.DTOs.PhotoManagement;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.PhotoModule.Events;
using Field.Mobile.PhotoModule.Sync.Interfaces;
using Field.Models.PhotoManagement;
using Unity;

namespace Field.Mobile.PhotoModule.Sync.Processors
{
    /// <summary>
    /// The [Dependency] properties are filled by Unity property injection after construction, so
    /// they are still null inside any constructor.
    /// </summary>
    public class AlbumSyncProcessor : BaseSyncProcessor<IAlbumRepository, Album>, IAlbumSyncProcessor, IPushRecords
    {
        [Dependency]
        public IProjectRepository ProjectRepository { get; set; }

        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public IAlbumContentRepository AlbumContentRepository { get; set; }
    
        #region Pull

        /// <summary>
        /// The identifier is cast directly, so anything other than a ProjectItemIdentifier throws
        /// InvalidCastException before the empty check runs.
        /// </summary>
        public async override Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            var projectIdentifier = (ProjectItemIdentifier)identifier;
            string methodIdentifier = $"[{nameof(AlbumSyncProcessor)} : Pull]";

            if (projectIdentifier.Equals(ProjectItemIdentifier.Empty))
            {
                Logger.Log($"{methodIdentifier} - parameter as ProjectItemIdentifier was empty, skipping pull...");
                return;
            }

            var apiLogTimer = Logger.LogTimer($"{methodIdentifier} - [API Response : {projectIdentifier.ProjectId}]");
            var requestUri = GetRequestUri(projectIdentifier);
            // response.Key tells which kind of failure occurred, and response.Result holds the DTO
            // list, or null when nothing usable came back.
            var response = await TryFetchRemoteEntities<AlbumDto>(requestUri, nameof(Album), AppSettingService.SyncDelay.AlbumSyncDelaySeconds, token, userRequested);
            var albums = response.Result;

            apiLogTimer.Log();

            // On an unauthorized response every local album of the project is deleted, and a
            // failure event is published instead of a success event.
            if (response.Key == FailedSyncKey.UnAuthorized)
            {
                Logger?.Log($"[UNAUTHORIZED] - Do not have permission to access item : {projectIdentifier}. Removing local entries");
                var count = await Repository.DeleteByProjectId(projectIdentifier.ProjectId, token);
                Logger?.Log($"{count} entries removed.");
                EventAggregator.GetEvent<SyncFailedEvent<ProjectEntityListIdentifier>>().Publish(new ProjectEntityListIdentifier(projectIdentifier.ProjectIdentifier, WorkItemEntityType.Photo));
                return;
            }
            else if (albums != null)
            {
                var upsertLogTimer = Logger.LogTimer($"{methodIdentifier} - [DB Upsert : {projectIdentifier.ProjectId}]");
                var teamAlbums = TeamMapper.Instance.Map<List<Album>>(albums);
                // Albums the user deleted locally are removed from the fetched list so the pull
                // does not restore them before the delete is pushed. List.Remove relies on Album's
                // equality, because the mapped albums are new instances; an album with no match
                // stays in the list.
                var pendingDelete = await Repository.GetAlbumsPendingDelete(token);
                if (pendingDelete.Any())
                {
                    foreach (var record in pendingDelete)
                    {
                        teamAlbums.Remove(record);
                    }
                }
                // Albums are upserted one at a time, in the order the server returned them.
                foreach (var teamAlbum in teamAlbums)
                {
                    await Repository.Upsert(teamAlbum, token).ConfigureAwait(false);
                }
                upsertLogTimer.Log();

                EventAggregator.GetEvent<AlbumSyncSuccessfulEvent>().Publish(PhotoManagementSyncKey.Albums);
            }
            else
            {
                // Any non-unauthorized failure that left Result null ends up here.
                EventAggregator.GetEvent<SyncFailedEvent<ProjectEntityListIdentifier>>().Publish(new ProjectEntityListIdentifier(projectIdentifier.ProjectIdentifier, WorkItemEntityType.Photo));
            }
        }

        #endregion

        #region Push

        public async Task<PushResult> Push(CancellationToken token)
        {
            Logger.Log("[Album.PUSH] Push starting...");
            // When nothing is pending, the push returns the enum's default value without checking
            // connectivity.
            if (!await Repository.HasRecordsPendingPush(token))
            {
                return FinishPush(default(PushResultType), $"[Album.Push] - No records pending push"); 
            }

            // The connectivity check ignores the caller's token because it is given
            // CancellationToken.None.
            var isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(default(PushResultType), $"[Album] Offline. Push aborted.");
            }

            try
            {
                var albumsPendingSend = await Repository.GetAlbumsPendingSend(token);
                var deletedAlbums = await Repository.GetAlbumsPendingDelete(token);

                // Only albums with Id 0, which have no server ID yet, are posted as new. Other
                // albums pending send are not posted by this method.
                var newPushResult = await PushNewAlbums(albumsPendingSend.Where(x => x.Id == 0).ToList(), token);

                // Deletions are pushed after the new albums have finished, and failedDeleteIds
                // collects the client IDs from every project group.
                var (deletePushResult, failedDeleteIds) = await PushDeletedAlbums(deletedAlbums, token);

                // Both partial and total delete failure publish the failed IDs.
                if (deletePushResult.PushResultType == PushResultType.Failure || deletePushResult.PushResultType == PushResultType.Incomplete)
                {
                    EventAggregator.GetEvent<AlbumSyncFailedEvent>().Publish(failedDeleteIds);
                }
                // A total delete failure wins over the new-album result. For example, if 3 deletes
                // all fail, Push returns Failure even when 5 new albums posted successfully.
                if (deletePushResult.PushResultType == PushResultType.Failure)
                {
                    return FinishPush(PushResultType.Failure, $"[Albums.PUSH] - All items failed to push");
                }

                // When every delete succeeds, the push returns Complete only if the new-album push
                // was also Complete. Otherwise the two results are merged.
                if (deletePushResult.PushResultType == PushResultType.Complete)
                {
                    // Except also removes duplicates, so each client ID appears once. On Complete,
                    // failedDeleteIds is empty, so the list holds every deleted album's client ID.
                    var successfulDeletions = deletedAlbums.Select(x => x.ClientId).Concat(deletedAlbums.Select(x => x.ClientId)).Except(failedDeleteIds).ToList();
                    EventAggregator.GetEvent<AlbumDeleteSuccessfulEvent>().Publish(successfulDeletions);

                    if (newPushResult.PushResultType == PushResultType.Complete)
                    {
                        return FinishPush(PushResultType.Complete, "[Album.PUSH] Push complete!");
                    }
                }

                // This point is reached when the deletes were Incomplete, or when they were
                // Complete but the new-album push was not.
                var finalResult = newPushResult.CollectResults(deletePushResult);
                return finalResult;

            }
            catch (OperationCanceledException e)
            {
                // A cancellation reaching this point, including one thrown by
                // ThrowIfCancellationRequested in PushAlbum, publishes an error with a default
                // identifier.
                PublishProjectItemEvent(true, default);
                return FinishPush(PushResultType.Failure, e.Message);
            }
            catch (Exception e)
            {
                // Unexpected exceptions are written both to the logger and to LogException before
                // Push reports Failure.
                Logger?.Log($"[EXCEPTION] - {nameof(AlbumSyncProcessor)}.{nameof(Push)} - {e}");
                LogException(e);
                PublishProjectItemEvent(true, default);
                return FinishPush(PushResultType.Failure, e.Message);
            }
        }

        /// <summary>
        /// Starts from Complete and folds each album's result into it with CollectResults. Albums
        /// are grouped by a ProjectIdentifier built from each album, so grouping depends on that
        /// type's equality. Posts within a group run concurrently, while the groups run one after
        /// another. An empty list stays Complete and publishes the success event with an empty ID
        /// list.
        /// </summary>
        private async Task<PushResult> PushNewAlbums(List<Album> newAlbums, CancellationToken token)
        {
            var finalResult = new PushResult { PushResultType = PushResultType.Complete, Message = "Push complete" };
            var groupedRecords = newAlbums.GroupBy(d => new ProjectIdentifier(d));

            foreach (var projectGroup in groupedRecords)
            {
                var pushTasksQuery = projectGroup.Select(album => PushAlbum(projectGroup.Key, album, token));
                var tasksArray = pushTasksQuery.ToArray();

                foreach (var result in await Task.WhenAll(tasksArray))
                {
                    finalResult = finalResult.CollectResults(result);
                }
            }
            // The success event lists every album only when the combined result is Complete. A
            // partial success publishes nothing here, although each album already raised its own
            // PostAlbumEvent.
            if (finalResult.PushResultType == PushResultType.Complete)
            {
                var successIds = newAlbums.Select(x => x.ClientId).ToList();
                EventAggregator.GetEvent<AlbumPushSuccessfulEvent>().Publish(successIds);
            }
            return finalResult;
        }

        #region Push New Album
        /// <summary>
        /// Posts one album to the project's Albums/Create endpoint. Cancellation and server errors
        /// mark the record as failed to send, publish an error event and return Cancelled or
        /// Failure. Any other exception escapes to Push, which ends the whole push.
        /// </summary>
        private async Task<PushResult> PushAlbum(ProjectIdentifier projectIdentifier, Album recordPendingPush, CancellationToken token)
        {
            var recordPendingPushDto = TeamMapper.Instance.Map<AlbumDto>(recordPendingPush);
            var endpoint = RequestUriBuilder.BuildEndpoint(projectIdentifier, "Albums/Create");

            try
            {
                using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token))
                {
                    // ThrowIfCancellationRequested throws OperationCanceledException, which the
                    // TaskCanceledException handler below does not catch. That exception therefore
                    // propagates to Push's OperationCanceledException handler.
                    linkedCts?.Token.ThrowIfCancellationRequested();
                    using (var apiLogTimer = Logger.LogTimer($"[PushAlbum : Post] - [Album Unique Id : {recordPendingPushDto.ClientId}]"))
                    {
                        MobileResponse<AlbumDto> response = null;
                        response = await RestService.Post<AlbumDto, MobileResponse<AlbumDto>>(endpoint, recordPendingPushDto, token);

                        return await ProcessPushResult(response, recordPendingPush, token);
                    }
                }
            }
            catch (TaskCanceledException tce)
            {
                using (Logger.LogTimer($"[PushAlbum : Post Cancelled] - [DB item : {recordPendingPushDto}]"))
                {
                    await Repository.UpdateFailedToSend(recordPendingPushDto.ClientId, token);
                }
                PublishPostAlbumClientIdEvent(true, recordPendingPushDto.ClientId);
                return FinishPush(PushResultType.Cancelled, $"The task was cancelled: {tce.Message}");
            }
            catch (ServerErrorException serverEx)
            {
                using (Logger.LogTimer($"[PushAlbum : Post Failed] - [DB item : {recordPendingPushDto}]"))
                {
                    await Repository.UpdateFailedToSend(recordPendingPushDto.ClientId, token);
                }
                PublishPostAlbumClientIdEvent(true, recordPendingPushDto.ClientId);
                return FinishPush(PushResultType.Failure, $"Internal server error: {serverEx.InternalServerErrorMessage.Message}");
            }
        }

        /// <summary>
        /// The checks run in a fixed order: null response, then HasError, then status code. A null
        /// response returns Failure without marking the record failed to send, while HasError does
        /// mark it.
        /// </summary>
        private async Task<PushResult> ProcessPushResult(MobileResponse<AlbumDto> response, Album recordForPush, CancellationToken token)
        {
            if (response is null)
            {
                return FinishPush(PushResultType.Failure, $"[{nameof(AlbumSyncProcessor)}.{nameof(ProcessPushResult)}] - Error - result is null");
            }
            if (response.HasError)
            {
                using (Logger.LogTimer("[PushAlbum : Post Failed] - [DB item : Album]"))
                {
                    await Repository.UpdateFailedToSend(recordForPush.ClientId, token);
                }
                return FinishPush(PushResultType.Failure, $"[{nameof(AlbumSyncProcessor)}.{nameof(ProcessPushResult)}] - Error - result has error - "+ response.ErrorMessage);
            }

            // Only HTTP 200 counts as success. For example, a 201 response without an error
            // returns Incomplete and leaves the local record unchanged.
            if (response.HttpStatusCode == System.Net.HttpStatusCode.OK)
            { 
                // The local row is replaced by the server's version of the album and a success
                // PostAlbumEvent is published.
                var newAlbum = TeamMapper.Instance.Map<Album>(response.Result);
                await Repository.Upsert(newAlbum, token);
                Logger.Log($"[Album.PUSH] Push complete!");
                PublishPostAlbumClientIdEvent(false, newAlbum.ClientId);
                return FinishPush(PushResultType.Complete, "[Album.PUSH] Push complete!");
            }
            else
            {
                return FinishPush(PushResultType.Incomplete, $"[Album.PUSH] Push completed with no error. Response code {response.HttpStatusCode}");
            }
        }
        #endregion

        #region Push Deleted Album
        /// <summary>
        /// Groups deletions by ProjectId, reads each project to build its endpoint, and sends the
        /// whole group in one request. A failed post is logged and leaves results null, and
        /// ProcessDeleteResult then treats the entire group as failed. failedClientIds is shared
        /// and grows across the groups.
        /// </summary>
        private async Task<(PushResult, IEnumerable<Guid>)> PushDeletedAlbums(List<Album> deletedAlbums, CancellationToken token)
        {
            var failedClientIds = new List<Guid>();
            var groupedAlbums = deletedAlbums.GroupBy(d => d.ProjectId);
            foreach (var albumsGroup in groupedAlbums)
            {
                var project = await ProjectRepository.Read(albumsGroup.Key).ConfigureAwait(false);
                var identifier = new ProjectIdentifier(project);
                var albumsUrl = $"{nameof(Album).CamelCasePlural()}/Delete";
                var endpoint = RequestUriBuilder.BuildEndpoint(identifier, albumsUrl);

                MobileResponse<List<AlbumDto>> results = null;

                try
                {
                    var dtos = TeamMapper.Instance.Map<List<AlbumDto>>(albumsGroup);
                    results = await RestService.Post<List<AlbumDto>, MobileResponse<List<AlbumDto>>>(endpoint, dtos, token).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Logger?.Log($"[EXCEPTION] - {nameof(AlbumSyncProcessor)}.{nameof(PushDeletedAlbums)} - {ex}");
                }

                await ProcessDeleteResult(results, albumsGroup.ToList(), failedClientIds, token);
            }
            // The guard is needed because UpdateResultFailedIds would compare 0 with 0 on an empty
            // list and return Failure. With no deletions the result is Complete instead.
            if (deletedAlbums.Any())
            {
                // The result comes from totals across all groups. For example, with 4 deletions in
                // two groups of 2 where one group fails, 2 of 4 have failed, giving Incomplete.
                return UpdateResultFailedIds(deletedAlbums, failedClientIds);
            }
            return (new PushResult { PushResultType = PushResultType.Complete }, failedClientIds);
        }

        /// <summary>
        /// Adds failed client IDs to the caller's list, so the returned tuple only repeats what the
        /// shared list already holds.
        /// </summary>
        private async Task<(PushResult, IEnumerable<Guid>)> ProcessDeleteResult(MobileResponse<List<AlbumDto>> results, List<Album> deletedAlbums, List<Guid> failedClientIds, CancellationToken token)
        {
            foreach (var item in deletedAlbums)
            {
                // A null response is handled at the first item: every album in the group is added
                // as failed and the method returns Failure straight away.
                if (results is null)
                {
                    foreach (var album in deletedAlbums)
                    {
                        failedClientIds.Add(album.ClientId);
                    }
                    var pushResult = new PushResult { PushResultType = PushResultType.Failure, Message = "Failed to delete all Album records" };
                    return (pushResult, failedClientIds);
                }
                // A BadRequest is treated like success, so the album is removed locally and not
                // retried. The local delete covers the album, its album content mapped from the
                // same record, and its team errors.
                if (!results.HasError || results.HttpStatusCode == HttpStatusCode.BadRequest)
                {
                    await Repository.Delete(item, token);
                    var albumContentToDelete = TeamMapper.Instance.Map<AlbumContent>(item);
                    await AlbumContentRepository.Delete(albumContentToDelete, token);
                    await TeamErrorRepository.DeleteItemTeamErrors(item.ClientId, token).ConfigureAwait(false);
                    continue;
                }

                // Non-blank server error messages are gathered here, one per line.
                var errorMessage = "";
                if (!results.TeamErrors.IsNullOrEmpty())
                {
                    foreach (var error in results.TeamErrors)
                    {
                        if (!string.IsNullOrWhiteSpace(error.Message))
                        {
                            errorMessage += error.Message + Environment.NewLine;
                        }
                    }
                }

                if (string.IsNullOrEmpty(results.ErrorMessage))
                {
                    errorMessage += results.ErrorMessage;
                }


                // The duplicate check keeps the failed count equal to the number of distinct
                // albums, which UpdateResultFailedIds compares against the total.
                if (!failedClientIds.Any(x => x == item.ClientId))
                {
                    failedClientIds.Add(item.ClientId);
                }
            }

            return UpdateResultFailedIds(deletedAlbums, failedClientIds);
        }

        /// <summary>
        /// Three outcomes: failed count equal to the item count gives Failure, some failures give
        /// Incomplete, and no failures give Complete. For example, 2 failed out of 5 gives
        /// Incomplete, and 0 out of 0 gives Failure.
        /// </summary>
        private static (PushResult, IEnumerable<Guid>) UpdateResultFailedIds(List<Album> deletedItems, List<Guid> failedClientIds)
        {
            PushResult result = null;
            if (failedClientIds.Count == deletedItems.Count)
            {
                result = new PushResult { PushResultType = PushResultType.Failure, Message = "Failed to push all Album records" };
            }
            else if (failedClientIds.Any())
            {
                result = new PushResult { PushResultType = PushResultType.Incomplete, Message = "Some Album records failed to push" };
            }
            else
            {
                result = new PushResult { PushResultType = PushResultType.Complete };
            }

            return (result, failedClientIds);
        }

        #endregion

        #region Server Error
        /// <summary>
        /// Marks the album failed to send and stores one TeamError keyed by the album's client ID,
        /// used as both ClientId and ItemClientId. It then publishes an error event built from the
        /// DTO's Id and ClientId and the given entity type.
        /// </summary>
        private async Task ProcessServerError(AlbumDto albumDto, WorkItemEntityType entityType, CancellationToken token)
        {
            Logger.Log($"[Album.PUSH] Server Error");
            var albumId = albumDto.ClientId;
            await Repository.UpdateFailedToSend(albumId, token).ConfigureAwait(false);

            var errors = new List<TeamError>
            {
                new TeamError
                {
                    ClientId = albumId,
                    ItemClientId = albumId,
                    Message = "Server Internal Error"
                }
            };

            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);

            var identifier = new ProjectItemIdentifier(albumDto.Id, albumDto.ClientId, entityType);
            PublishProjectItemEvent(true, identifier);
        }

        #endregion
        #endregion

        #region Events

        /// <summary>
        /// Publishes the album's post state with the first flag fixed to false and the given error
        /// flag and client ID.
        /// </summary>
        private void PublishPostAlbumClientIdEvent(bool hasError, Guid clientId)
        {
            EventAggregator.GetEvent<PostAlbumEvent>()
                .Publish(new ClientIdPostStateChanged(false, hasError, clientId));
        }

        /// <summary>
        /// Same pattern as the album event, but keyed by a project item identifier, which may be
        /// default.
        /// </summary>
        private void PublishProjectItemEvent(bool hasError, ProjectItemIdentifier identifier)
        {
            EventAggregator.GetEvent<PostProjectItemEvent>()
                .Publish(new ProjectItemPostStateChanged(false, hasError, identifier));
        }
        #endregion

        #region Rest Service
        /// <summary>
        /// Returns null for anything that is not a non-empty ProjectItemIdentifier. Otherwise it
        /// builds Albums/{ItemId} under the project; for example, ItemId 42 gives the sub-route
        /// "Albums/42".
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            if (!(identifier is ProjectItemIdentifier projectIdentifier) || projectIdentifier
                    .Equals(ProjectItemIdentifier.Empty))
            {
                return null;
            }

            var subRoute = string.Format("{0}/{1}", "Albums", projectIdentifier.ItemId);
            return RequestUriBuilder.BuildEndpoint(projectIdentifier.ProjectIdentifier, subRoute);
        }

        #endregion

        #region Push Records
        /// <summary>
        /// Uses GetAllRecordsPendingSend and reports true when it returns at least one record.
        /// </summary>
        public async Task<Boolean> HasPendingPush(CancellationToken token)
        {
            return (await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false)).Any();
        }

        /// <summary>
        /// Lists pending albums first, then albums with send errors. If a repository call fails,
        /// the method logs the error and returns null; if the failure comes after the pending list
        /// was built, it returns that partial list, so callers must handle both cases.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            List<SyncingEntity> syncingAlbums = null;
            try
            {
                var pendingSend = await Repository.GetAlbumsPendingSend(token);
                var erroredAlbums = await Repository.GetRecordsWithSendErrorAsync(token);
                syncingAlbums = pendingSend.Select(CreateSyncingEntity).ToList();
                syncingAlbums.AddRange(erroredAlbums.Select(CreateSyncingEntity));
            }
            catch (OperationCanceledException oex)
            {
                Logger?.Log(oex.Message);
            }
            catch (Exception ex)
            {
                Logger?.Log(ex.Message);
            }

            return syncingAlbums;
        }

        /// <summary>
        /// Wraps an album with its Id, its Name and the Album entity type for the syncing view.
        /// </summary>
        private SyncingEntity CreateSyncingEntity(Album item)
        {
            return new SyncingEntity(item, item.Id,item.Name, SyncableEntityType.Album);
        }

        #endregion
    }
}
