/*
 * Keeps a project's folder metadata in step with the server. Pull fetches the project's root
 * folder navigation item and upserts it, or on an unauthorized response deletes the project's
 * local folder metadata and reports a failed document sync. Push runs only when TryGetPushLock
 * succeeds, then POSTs folders without a server Id to the create endpoint and PUTs the rest to the
 * update endpoint. ProcessPushResult turns each response into a PushResult and local state: on
 * success the server copy is stored and waiting children receive the new parent Id, while
 * conflicts and bad requests mark the folder as failed. Outcomes are published through
 * EventAggregator.
 */
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.DocControlModule.Sync.Interfaces;
using Field.Models;
using Field.Models.Interfaces;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.DocControlModule.Sync.Processors
{
    public class FolderMetaDataSyncProcessor : BaseSyncProcessor<IFolderMetaDataRepository, FolderMetaData>, IFolderMetaDataSyncProcessor
    {
        /// <summary>
        /// Unity fills properties marked [Dependency] after the object is constructed, so they are
        /// null until the container has built this processor.
        /// </summary>
        [Dependency]
        public ITeamNavigationService TeamNavigationService { get; set; }
        [Dependency]
        public IDialogService DialogService { get; set; }

        [Dependency]
        public IFolderContentItemRepository FolderContentItemRepository { get; set; }

        [Dependency]
        public IDocumentRepository DocumentRepository { get; set; }

        /// <summary>
        /// Casts identifier to ProjectIdentifier, so any other type throws InvalidCastException
        /// before anything runs. An empty identifier only logs; otherwise one fetch is made, and
        /// its result either replaces local data, clears it, or is ignored.
        /// </summary>
        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            ProjectIdentifier projectIdentifier = (ProjectIdentifier)identifier;
            string methodIdentifier = $"[FolderMetaDataSyncProcessor : Pull]";

            if (projectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                Logger.Log($"{methodIdentifier} - parameter as ProjectIdentifier was empty, skipping pull...");    
            } else
            {
                LogTimer apiLogTimer = Logger.LogTimer($"{methodIdentifier} - [API Response : {projectIdentifier.ProjectId}]");

                string requestUri = GetRequestUri(projectIdentifier);
                // The document sync delay and the userRequested flag are handed to the base fetch.
                // Key carries the failure reason and Result the root navigation DTO, which is
                // null-checked below before use.
                SyncIdentifier<ProjectDocumentsNavigationItemDto> response = await TryFetchRemoteEntities<ProjectDocumentsNavigationItemDto>(requestUri, nameof(FolderMetaData), AppSettingService.SyncDelay.DocumentSyncDelaySeconds, token, userRequested);

                ProjectDocumentsNavigationItemDto results = response.Result;

                apiLogTimer.Log();

                // Losing permission removes the project's local folder metadata through
                // DeleteByProjectId and publishes SyncFailedEvent for its document list, then
                // returns before any upsert, so the removed rows are not written back.
                if (response.Key == global::Common.Events.FailedSyncKey.UnAuthorized)
                {
                    Logger?.Log($"[UNAUTHORIZED] - Do not have permission to access item : {projectIdentifier}. Removing local entries");
                    int count = await Repository.DeleteByProjectId((long)projectIdentifier.ProjectId, token);
                    Logger?.Log($"{count} entries removed.");
                    EventAggregator.GetEvent<SyncFailedEvent<ProjectEntityListIdentifier>>().Publish(new ProjectEntityListIdentifier(projectIdentifier, WorkItemEntityType.Document));
                    return;
                }

                // A null result under any other failure key leaves local data untouched and
                // publishes no completion event.
                if (results != null)
                {
                    LogTimer upsertLogTimer = Logger.LogTimer($"{methodIdentifier} - [DB Upsert : {projectIdentifier.ProjectId}]");

                    // ConfigureAwait(false) lets the timer log and the
                    // FolderContentItemsSyncCompleteEvent publish run without returning to the
                    // caller's synchronization context.
                    await Repository.Upsert(FolderMetaData.MapFromDto(results), token).ConfigureAwait(false);

                    upsertLogTimer.Log();
                    EventAggregator.GetEvent<FolderContentItemsSyncCompleteEvent>().Publish(DocumentControlSyncKey.FolderMetaData);
                }
            }
        }

        /// <summary>
        /// When TryGetPushLock fails, another push is treated as running, and a None result is
        /// returned without reading the repository.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            bool pushLockObtained = TryGetPushLock();

            if (pushLockObtained)
            {
                return await StartPushAsync(token);
            }

            return FinishPush(PushResultType.None, "[FolderMetaData.Push] Push already running. Ignoring new push request.");
        }

        /// <summary>
        /// Steps run in order: cancellation check, pending check, online check, then sending. Any
        /// exception, cancellation included, is logged rather than rethrown, and the method still
        /// ends through FinishPush with the last result gathered; a fault before sending yields the
        /// default PushResult.
        /// </summary>
        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            PushResult newPushResult = new PushResult();

            try
            {
                token.ThrowIfCancellationRequested();

                // The pending check comes before the online check, so an empty queue reports "No
                // records pending push" even while offline.
                bool recordsToPush = await Repository.HasRecordsPendingPush(token);

                if (!recordsToPush)
                {
                    return FinishPush(PushResultType.None, "[FolderMetaData.Push] - No records pending push");
                }

                if (!TeamConnectionService.IsOnline())
                {
                    return FinishPush(PushResultType.None, "[FolderMetaData.Push] - Offline");
                }

                // Send new and updated records to the server
                List<FolderMetaData> pendingSend = await Repository.GetRecordsPendingSendAsync(token);

                if (pendingSend.Any())
                {
                    newPushResult = await StartNewPushAsync(pendingSend, token);
                }

                List<FolderMetaData> pendingDelete = await Repository.GetRecordsPendingDeleteAsync(token);

                if (pendingDelete.Any())
                {
                }
            }
            catch (OperationCanceledException oce)
            {
                Logger?.Log($"[FolderMetaData.Push] - Operation Cancelled - {oce.Message}");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[FolderMetaData.Push] - Error pushing records - {ex.Message}");
            }

            return FinishPush(newPushResult.PushResultType, newPushResult.Message);
        }

        /// <summary>
        /// Creates are sent before updates. result is overwritten per record, so only the last
        /// record's outcome is returned: with three folders where the first fails and the last
        /// succeeds, Success comes back and the first folder's ClientId travels only in
        /// FolderMetaDataSyncFailedEvent.
        /// </summary>
        private async Task<PushResult> StartNewPushAsync(List<FolderMetaData> pendingSend, CancellationToken token)
        {
            // Holds ClientIds of records whose push ended as Failed, each added once; NameConflict
            // outcomes are reported by their own event instead.
            List<Guid> failedToSendIds = new List<Guid>();

            PushResult result = new PushResult();

            if (pendingSend.Any())
            {
                // Id 0 marks a folder with no server Id yet, which is why these go to the create
                // endpoint with POST.
                List<FolderMetaData> newRecords = pendingSend.Where(x => x.Id == 0).ToList();

                foreach (FolderMetaData newRecord in newRecords)
                {
                    // For NEW Project Files
                    ProjectIdentifier projectIdentifier = new ProjectIdentifier(newRecord);

                    string uri = new TeamUriBuilder()
                    .ProjectEndpoint(projectIdentifier)
                    .Folders()
                    .AddSection("create")
                    .BuildVersionedEndpoint();

                    await UpdateChildrenWithParentId(newRecord, token);


                    ProjectDocumentsNavigationItemDto folderDto = FolderMetaData.MapToDto(newRecord);

                    using (LogTimer postLogTimer = Logger.LogTimer($"[{nameof(FolderMetaDataSyncProcessor)}] - [StartPushAsync : Post] - [Folder Unique Id : {folderDto.ClientId}]"))
                    {
                        // A null response is not handled here; ProcessPushResult turns it into a
                        // Failed result.
                        MobileResponse<ProjectDocumentsNavigationItemDto> response = await RestService.Post<ProjectDocumentsNavigationItemDto, MobileResponse<ProjectDocumentsNavigationItemDto>>(uri, folderDto, token);

                        result = await ProcessPushResult(response, newRecord, token);

                        if (result.PushResultType == PushResultType.Failed)
                        {
                            if (!failedToSendIds.Any(x => x == folderDto.ClientId))
                            {
                                failedToSendIds.Add(folderDto.ClientId);
                            }
                        }
                    }
                }

                // Folders that already have a server Id are sent to the update endpoint with PUT,
                // through the same response handling as creates.
                List<FolderMetaData> updatedRecords = pendingSend.Where(x => x.Id != 0).ToList();

                foreach (FolderMetaData updatedRecord in updatedRecords)
                {
                    // For UPDATED Project Files
                    ProjectIdentifier projectIdentifier = new ProjectIdentifier(updatedRecord);

                    string uri = new TeamUriBuilder()
                    .ProjectEndpoint(projectIdentifier)
                    .Folders()
                    .AddSection("update")
                    .BuildVersionedEndpoint();

                    ProjectDocumentsNavigationItemDto folderDto = FolderMetaData.MapToDto(updatedRecord);

                    using (LogTimer postLogTimer = Logger.LogTimer($"[{nameof(FolderMetaDataSyncProcessor)}] - [StartPushAsync : Post] - [Folder Unique Id : {folderDto.ClientId}]"))
                    {
                        MobileResponse<ProjectDocumentsNavigationItemDto> response = await RestService.Put<ProjectDocumentsNavigationItemDto, MobileResponse<ProjectDocumentsNavigationItemDto>>(uri, folderDto, token);

                        result = await ProcessPushResult(response, updatedRecord, token);

                        if (result.PushResultType == PushResultType.Failed)
                        {
                            if (!failedToSendIds.Any(x => x == folderDto.ClientId))
                            {
                                failedToSendIds.Add(folderDto.ClientId);
                            }
                        }
                    }
                }
            }

            // One event carries every failed ClientId from both loops, published only when at
            // least one push failed.
            if (failedToSendIds.Any())
            {
                EventAggregator.GetEvent<FolderMetaDataSyncFailedEvent>().Publish(failedToSendIds);
            }

            return result;
        }

        /// <summary>
        /// Maps the HTTP status to a PushResult and local state: a null response or an unlisted
        /// status gives Failed with no local write, OK gives Success, Conflict gives NameConflict,
        /// and BadRequest gives Failed with the folder marked as a failed send.
        /// </summary>
        private async Task<PushResult> ProcessPushResult(MobileResponse<ProjectDocumentsNavigationItemDto> response, FolderMetaData newFolder, CancellationToken token)
        {
            PushResult result;
            if (response == null)
            {
                result = FinishPush(PushResultType.Failed, "[FolderMetaData.PUSH] FAILED: Response is null]");
                Logger.Log("[FolderMetaData.PUSH] FAILED: Response is null]");
                return result;
            }

            if (response.HttpStatusCode == System.Net.HttpStatusCode.OK)
            {
                // The server's DTO becomes the stored record, but ParentClientId is copied from
                // the local folder so the stored copy keeps its local parent link whatever
                // MapFromDto sets.
                FolderMetaData newMetaData = FolderMetaData.MapFromDto(response.Result);
                newMetaData.ParentClientId = newFolder.ParentClientId;
                newMetaData.MarkAsSent();
                await Repository.Upsert(newMetaData, token);

                // Runs after the upsert, using the server-assigned Id, so children still waiting
                // with ParentId 0 point at this folder and are re-queued for a later push.
                await UpdateChildrenWithParentId(newMetaData, token);


                // get a list of folders with send errors relating to a name conflict
                List<FolderMetaData> sendErrorFiles = await Repository.GetRecordsWithSendErrorAsync(token);
                // Folders that failed earlier because of a clash with this one are retried once
                // their name differs. If this folder is stored as "Plans" and an errored folder
                // "Drawings" names it in ConflictRelatedRecordClientId, that folder and its
                // content item are re-queued with the link and conflict flag cleared; an errored
                // "Plans" stays in error.
                if (!sendErrorFiles.IsNullOrEmpty())
                {
                    foreach (var item in sendErrorFiles)
                    {
                        if (item.ConflictRelatedRecordClientId == newMetaData.ClientId && item.FolderName != newMetaData.FolderName)
                        {
                            item.MarkForSending();
                            item.ConflictRelatedRecordClientId = Guid.Empty;
                            await Repository.Upsert(item, token);

                            FolderContentItem folderContentItemForUpdate = await FolderContentItemRepository.GetContentByClientId(item.ClientId, token);
                            folderContentItemForUpdate.MarkForSending();
                            folderContentItemForUpdate.HasNameConflict = false;
                            await FolderContentItemRepository.Upsert(folderContentItemForUpdate, token);
                        }
                    }
                }


                result = FinishPush(PushResultType.Success, "[FolderMetaData.PUSH] Push complete!");
                Logger.Log("[FolderMetaData.PUSH] Push complete!");

                // The event carries the local record passed in, not the server-mapped copy.
                EventAggregator.GetEvent<FolderMetaDataPushSuccessfulEvent>().Publish(newFolder);
            }
            else if (response.HttpStatusCode == System.Net.HttpStatusCode.Conflict)
            {
                // The folder and, when one exists, its matching content item are marked as failed
                // sends and stored before listeners hear of the conflict; the OK branch above is
                // where such folders are later re-queued.
                newFolder.MarkAsFailedSend();

                FolderContentItem localFolderContentItem = await FolderContentItemRepository.GetContentByClientId(newFolder.ClientId, token);

                if (localFolderContentItem != null)
                {
                    localFolderContentItem.MarkAsFailedSend();
                    await FolderContentItemRepository.Upsert(localFolderContentItem, token);
                }

                await Repository.Upsert(newFolder, token);

                EventAggregator.GetEvent<FolderMetaDataSyncNameConflictEvent>().Publish(newFolder);

                result = FinishPush(PushResultType.NameConflict, "[FolderMetaData.PUSH] Failed due to name conflict");
                Logger.Log("[FolderMetaData.PUSH] Failed due to name conflict");
            }
            else if (response.HttpStatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                // A rejected folder is stored as failed; when it still has no parent server Id,
                // UpdateWithParentId tries to give it and its siblings the Id of the parent found
                // by ParentClientId.
                newFolder.MarkAsFailedSend();
                await Repository.Upsert(newFolder, token);

                result = FinishPush(PushResultType.Failed, $"[FolderMetaData.PUSH] Failed due because {response.ErrorMessage}");
                Logger.Log($"[FolderMetaData.PUSH] Failed due because {response.ErrorMessage}");
                if(newFolder.ParentId == 0)
                {
                    await UpdateWithParentId(newFolder, token);
                }

            }
            else
            {
                // Other statuses change nothing locally, so the folder keeps the state it had
                // before the push.
                Logger.Log($"[FolderMetaData.PUSH] FAILED: {response.ErrorMessage}");
                result = FinishPush(PushResultType.Failed, $"[FolderMetaData.PUSH] Failed to push item {newFolder.ClientId}");
            }

            return result;
        }

        /// <summary>
        /// Pending records come first, then errored ones. Any exception, cancellation included, is
        /// logged and the method returns null rather than a partial or empty list, so callers must
        /// handle null.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            List<SyncingEntity> syncingFolderMetaData = null;

            try
            {
                List<FolderMetaData> pendingSend = await Repository.GetRecordsPendingSendAsync(token);
                List<FolderMetaData> erroredMetaData = await Repository.GetRecordsWithSendErrorAsync(token);

                syncingFolderMetaData = pendingSend.Select(CreateSyncingEntity).ToList();
                syncingFolderMetaData.AddRange(erroredMetaData.Select(CreateSyncingEntity));
            }
            catch (OperationCanceledException oex)
            {
                Logger?.Log(oex.Message);
            }
            catch (Exception ex)
            {
                Logger?.Log(ex.Message);
            }

            return syncingFolderMetaData;
        }

        private SyncingEntity CreateSyncingEntity(FolderMetaData item)
        {
            // Folders not yet created on the server carry Id 0 here.
            return new SyncingEntity(item, item.Id, item.FolderName, SyncableEntityType.Folder);
        }

        /// <summary>
        /// Looks only at records pending send, while Push starts from HasRecordsPendingPush.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            List<FolderMetaData> folderMetaDataList = await Repository.GetRecordsPendingSendAsync(token).ConfigureAwait(false);

            return folderMetaDataList.Any();
        }

        /// <summary>
        /// Pull always targets the project's folders/root endpoint; identifier must be a
        /// ProjectIdentifier or the cast throws.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            // get the root
            return RequestUriBuilder.BuildEndpoint((ProjectIdentifier)identifier, "folders/root");
        }

        /// <summary>
        /// Callers await this, so it has finished before the caller continues, and an exception
        /// thrown here reaches the caller's try/catch.
        /// </summary>
        private async Task UpdateChildrenWithParentId(FolderMetaData folder, CancellationToken token)
        {
            // A folder without a server Id has nothing to give its children, so nothing is read or
            // written. Otherwise content items and sub-folders change only when ParentId is 0:
            // with folder Id 57, a child at 0 becomes 57 and is marked for sending, a child at 12
            // is left as is, and every child is still upserted.
            if(folder.Id == 0)
                return;

            List<FolderContentItem> contentItemChildren = await FolderContentItemRepository.GetContentsByParentClientId(folder.ClientId, token);
            if (!contentItemChildren.IsNullOrEmpty())
            {
                foreach (var item in contentItemChildren)
                {
                    if (item.ParentId == 0)
                    {
                        item.ParentId = folder.Id;
                        item.MarkForSending();
                    }
                }
                await FolderContentItemRepository.UpsertAll(contentItemChildren, token);
            }

            List<FolderMetaData> folderMetaChildren = await Repository.GetFolderMetaDataByParentClientId(folder.ClientId, token);
            if (!folderMetaChildren.IsNullOrEmpty())
            {
                foreach (var item in folderMetaChildren)
                {
                    if (item.ParentId == 0)
                    {
                        item.ParentId = folder.Id;
                        item.MarkForSending();
                    }
                }
                await Repository.UpsertAll(folderMetaChildren, token);
            }

            // Unsent documents under this folder take its Id unconditionally, even when their
            // ParentId is already set.
            List<Document> documents = await DocumentRepository.GetUnsentDocumentsByParentClientId(folder.ClientId, token);
            if (!documents.IsNullOrEmpty())
            {
                foreach (var item in documents)
                {
                    item.ParentId = folder.Id;
                    item.MarkForSending();
                }
                await DocumentRepository.UpsertAll(documents, token);
            }
        }

        /// <summary>
        /// This is also awaited by its caller. It links the children of this folder's
        /// parent (its siblings), found through ParentClientId, to the parent's server Id.
        /// </summary>
        private async Task UpdateWithParentId(FolderMetaData folder, CancellationToken token)
        {
            // A folder with no parent ClientId has no parent to resolve from, so nothing changes.
            if (folder.ParentClientId == Guid.Empty)
                return;

        
            // If no parent record is found locally, the sibling and content-item updates are
            // skipped and the document loop below changes no values, though those documents are
            // still upserted.
            FolderMetaData parentMetaData = await Repository.GetFolderMetaDataByClientId(folder.ParentClientId, token);

            if(parentMetaData != null)
            {
                List<FolderMetaData> folderMetaChildren = await Repository.GetFolderMetaDataByParentClientId(folder.ParentClientId, token);
                if (!folderMetaChildren.IsNullOrEmpty())
                {
                    foreach (var item in folderMetaChildren)
                    {
                        if(item.ParentId == 0)
                        {
                            item.ParentId = parentMetaData.Id;
                            item.MarkForSending();
                        }
                    }
                    await Repository.UpsertAll(folderMetaChildren, token);
                }
                List<FolderContentItem> contentItemChildren = await FolderContentItemRepository.GetContentsByParentClientId(parentMetaData.ClientId, token);
                if (!contentItemChildren.IsNullOrEmpty())
                {
                    foreach (var item in contentItemChildren)
                    {
                        if (item.ParentId == 0)
                        {
                            // Content items, like sibling folders and documents, receive
                            // parentMetaData.Id.
                            item.ParentId = parentMetaData.Id;
                            item.MarkForSending();
                        }
                    }
                    await FolderContentItemRepository.UpsertAll(contentItemChildren, token);
                }
            }

            List<Document> documents = await DocumentRepository.GetUnsentDocumentsByParentClientId(folder.ParentClientId, token);
            if (!documents.IsNullOrEmpty())
            {
                foreach (var item in documents)
                {
                    // Unlike UpdateChildrenWithParentId, a document is relinked only when its
                    // ParentId is 0 and the parent record exists.
                    if(item.ParentId == 0 && parentMetaData != null)
                    {
                        item.ParentId = parentMetaData.Id;
                        item.MarkForSending();
                    }
                }
                await DocumentRepository.UpsertAll(documents, token);
            }
        }
    }
}
