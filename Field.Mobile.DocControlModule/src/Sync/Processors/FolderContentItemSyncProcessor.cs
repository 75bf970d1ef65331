/*
 * Keeps a folder's local contents in step with the server and sends locally deleted folders and
 * documents to it. A pull fetches one folder's contents, clears that folder's local rows and
 * writes back the server rows together with locally pending sends and matching pending deletes. A
 * push reads the pending-delete folders and documents, groups each set by project and sends one
 * request per project. The response handlers remove confirmed rows from the local tables and
 * collect the ClientIds that failed in a list shared across groups. Push then merges both outcomes
 * into one result and publishes events for listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.DocControlModule.Sync.Interfaces;
using Field.Models;
using Prism.Events;
using Prism.Navigation;
using Unity;

namespace Field.Mobile.DocControlModule.Sync.Processors
{
    /// <summary>
    /// Repository is the folder-content table from the base class. Logger, EventAggregator,
    /// RestService, AppSettingService and TeamConnectionService also come from the base class.
    /// </summary>
    public class FolderContentItemSyncProcessor
        : BaseSyncProcessor<IFolderContentItemRepository, FolderContentItem>, IFolderContentItemSyncProcessor
    {
        /// <summary>
        /// Injected by Unity through property injection, so it must be set before Push runs. It is
        /// used to resolve each ProjectId into a project for the delete endpoints.
        /// </summary>
        [Dependency]
        public IProjectRepository ProjectRepository { get; set; }

        /// <summary>
        /// Team errors are cleared when a delete is confirmed and inserted when a server error
        /// occurs.
        /// </summary>
        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        /// <summary>
        /// Used during pull to read a document's own pending-send flag, and during push to delete
        /// the matching document row.
        /// </summary>
        [Dependency]
        public IDocumentRepository DocumentRepository { get; set; }

        /// <summary>
        /// Confirmed folder deletes also remove the folder's row here, so folder metadata does not
        /// outlive its content row.
        /// </summary>
        [Dependency]
        public IFolderMetaDataRepository FolderMetaDataRepository { get; set; }

        /// <summary>
        /// The contents are pulled one folder at a time: the identifier is the folder's
        /// ProjectItemIdentifier.
        /// </summary>
        public override Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            // Any identifier that is not a ProjectItemIdentifier makes this cast throw
            // InvalidCastException.
            return PullItem((ProjectItemIdentifier)identifier, userRequested, token);
        }

        public async Task PullItem(ProjectItemIdentifier projectItem, bool userRequested, CancellationToken token)
        {
            // This key is sent with the completion event at the end of the method. The
            // unauthorized path returns before that event, so it never publishes this key.
            var syncKey = DocumentControlSyncKey.Contents;
            
            // The timer measures only the remote fetch. It is logged right after the await.
            var apiLogTimer = Logger.LogTimer($"[{nameof(FolderContentItemSyncProcessor)} : PullItem] - [Project Item : {projectItem}]");
            // Builds the same "content" endpoint as GetRequestUri, but this path does not check
            // for ProjectItemIdentifier.Empty.
            var requestUri = new TeamUriBuilder().ProjectItemEndpoint(projectItem)
                                                 .AddSection("content")
                                                 .BuildVersionedEndpoint();

            // The response pairs a FailedSyncKey with the result. The delay setting and
            // userRequested are passed through to the base class fetch.
            var response = await TryFetchRemoteEntities<List<NavigationGridItemDto>>(requestUri,
                                                                                     "Folder Content Data",
                                                                                     AppSettingService.SyncDelay
                                                                                                      .DocumentSyncDelaySeconds,
                                                                                     token,
                                                                                     userRequested).ConfigureAwait(false);
            apiLogTimer.Log();

            // Losing access to a folder removes its local copy. Both the folder's contents and the
            // folder row are deleted, a SyncFailedEvent is published, and the method returns
            // without publishing the completion event.
            if (response.Key == FailedSyncKey.UnAuthorized)
            {
                Logger?.Log($"[UNAUTHORIZED] - Do not have permission to access item : {projectItem}. Removing local entries");

                // The two deletion counts are summed only so they can be logged together.
                var count = await Repository.DeleteContentsByFolderId(projectItem.ItemId, token);
                count += await Repository.DeleteFolderById(projectItem.ItemId, token);

                Logger?.Log($"{count} entries removed.");

                EventAggregator.GetEvent<SyncFailedEvent<ProjectItemIdentifier>>()
                               .Publish(projectItem);
                return;
            }

            var contentDtos = response.Result;

            // A null result means the fetch failed for a reason other than authorization. Local
            // rows stay untouched, and the completion event is still published below.
            if (contentDtos == null)
            {
                Logger.Log($"Not pulling folder contents for item ({projectItem.ItemId}) fetch. Reason: {Enum.GetName(typeof(FailedSyncKey), response.Key)}");
            }
            else
            {
                var folderEqualityComparer = new FolderContentItemClientIdEqualityComparer();
                
                // Server DTOs are mapped to local entities before they are merged with local
                // pending changes.
                var contents = contentDtos.Select(FolderContentItem.MapFromDto).ToList();

                if (contents != null)
                {
                    // Both pending sets must be read before the folder's rows are deleted below.
                    // Read afterwards, the local edits and deletes would be lost instead of
                    // written back.
                    var pendingSend = await Repository.GetRecordsPendingSendAsync(token);

                    var pendingDelete = await Repository.GetRecordsPendingDeleteAsync(token);
                    // Saving pending delete records to process after refresh. They should already be removed from grid
                    if (contents.Any())
                    { 
                        // Only pending deletes whose ClientId the server still returns are kept.
                        // For example, with pending deletes A and B and server contents A and C,
                        // only A is kept. When the server returns an empty folder, every pending
                        // delete is kept.
                        var matchingDeletedRecords = pendingDelete.Where(x => contents.Any(y => y.ClientId == x.ClientId)).ToList();
                        pendingDelete = matchingDeletedRecords.ToList();
                    }


                    using (Logger.LogTimer($"[{nameof(FolderContentItemSyncProcessor)} : {nameof(PullItem)}] - [DB Delete : {projectItem}]"))
                    {
                        // The folder's rows are cleared, so an item the server no longer returns
                        // disappears locally after the upsert.
                        await Repository.DeleteContentsByFolderId(projectItem.ItemId, token)
                                        .ConfigureAwait(false);
                    }

                    if (!pendingSend.IsNullOrEmpty())
                    {
                        // Each pending-send item is checked against its document row. The item's
                        // pending flag is cleared only when that document has a server Id.
                        foreach (var item in pendingSend)
                        {
                            var document = await DocumentRepository.GetDocumentByClientId(item.ClientId,
                                                                                          token);
                            if (document != null)
                            {
                                //sync the pending send status from the document table to the folder content item table
                                if (!document.IsPendingSend && document.Id != 0)
                                    item.IsPendingSend = document.IsPendingSend;
                            }
                        }
                        // The comparer matches items by ClientId only, so local pending items are
                        // merged against server rows by that key.
                        contents.AddRangeIgnoringDuplicates(pendingSend, folderEqualityComparer);
                    }

                    using (Logger.LogTimer($"[{nameof(FolderContentItemSyncProcessor)} : {nameof(PullItem)}] - [DB Upsert Items : {projectItem}]"))
                    {
                        // Server contents and pending sends are written first. The retained
                        // pending deletes are written after them, so the pending-delete rows are
                        // the last write for their ClientIds.
                        await Repository.UpsertAll(contents, token).ConfigureAwait(false);

                        if (!pendingDelete.IsNullOrEmpty())
                        {
                            await Repository.UpsertAll(pendingDelete, token).ConfigureAwait(false);
                        }
                    }
                }
            }

            // Published after a successful merge and also after a fetch that returned no data.
            EventAggregator.GetEvent<FolderContentItemsSyncCompleteEvent>()
                           .Publish(syncKey);
        }

        /// <summary>
        /// Sends one bulk-delete POST per project for the folders pending deletion. Every group
        /// adds its failed ClientIds to the same list, but the returned PushResult is the one from
        /// the last group processed. An empty input returns None without any request being made.
        /// </summary>
        private async Task<(PushResult, IEnumerable<Guid>)> PushDeletedFolders(
            List<FolderContentItem> deletedFolders,
            CancellationToken token)
        {
            var failedClientIds = new List<Guid>();
            // This None result is returned when nothing is attempted. It is also left in place
            // when every group fails with a server error.
            var pushResult = (new PushResult
            {
                PushResultType = PushResultType.None,
                Message = "No folders push attempted"
            }, failedClientIds.AsEnumerable());
            if (deletedFolders.IsNullOrEmpty())
            {
                return pushResult;
            }

            // Folders are grouped by ProjectId because the bulk-delete endpoint is scoped to one
            // project.
            var groupedByParent = deletedFolders.GroupBy(folder => folder.ProjectId).ToList();
            foreach (var projectGroup in groupedByParent)
            {
                var project = await ProjectRepository.Read(projectGroup.Key, token).ConfigureAwait(false);
                // A missing project returns at once with None. Any later project groups are not
                // sent, and failures recorded so far are returned with it.
                if (project == null)
                {
                    var result = new PushResult
                    {
                        PushResultType = PushResultType.None,
                        Message = $"[{nameof(PushDeletedFolders)}] Can't build a project identifier for project FolderContentItem {projectGroup.Key}"
                    };
                    Logger?.Log(result.Message);
                    return (result, failedClientIds);
                }

                var projectIdentifier = new ProjectIdentifier(project);
                var deleteUri = new TeamUriBuilder().ProjectEndpoint(projectIdentifier).Folders().BulkDelete().BuildVersionedEndpoint();
                var foldersToDelete = projectGroup.Select(FolderContentItem.MapToDto).ToList();

                Logger.Log($"[{nameof(PushDeletedFolders)}] - Attempting to delete {foldersToDelete.Count} folders for project {project.ProjectDescription}");
                try
                {
                    var results = await RestService
                        .Post<List<ProjectDocumentsNavigationItemDto>,
                            MobileResponse<List<ProjectDocumentsNavigationItemDto>>>(deleteUri, foldersToDelete, token)
                        .ConfigureAwait(false);

                    // The result handler receives only this group's folders. The shared
                    // failedClientIds list is passed in so failures add up across groups.
                    pushResult = await ProcessFolderUpdateResult(results, projectGroup.ToList(), failedClientIds, token).ConfigureAwait(false);
                }
                catch (ServerErrorException)
                {
                    foreach(var dto in foldersToDelete)
                    {
                        await ProcessServerError(dto, WorkItemEntityType.Folder, token);
                    }
                    
                }
            }

            return pushResult;
        }

        /// <summary>
        /// Follows the same per-project pattern as PushDeletedFolders, but uses an HTTP DELETE that
        /// returns one MobileResponse per document. The project lookup, early return and
        /// server-error handling work the same way.
        /// </summary>
        private async Task<(PushResult, IEnumerable<Guid>)> PushDeletedDocuments(
            List<FolderContentItem> deletedDocuments,
            CancellationToken token)
        {
            var failedClientIds = new List<Guid>();
            var pushResult = (new PushResult
            {
                PushResultType = PushResultType.None,
                Message = "No documents push attempted"
            }, failedClientIds.AsEnumerable());
            if (deletedDocuments.IsNullOrEmpty())
            {
                return pushResult;
            }

            var groupedByParent = deletedDocuments.GroupBy(folder => folder.ProjectId).ToList();
            foreach (var projectGroup in groupedByParent)
            {
                var project = await ProjectRepository.Read(projectGroup.Key, token).ConfigureAwait(false);
                if (project == null)
                {
                    var result = new PushResult
                    {
                        PushResultType = PushResultType.None,
                        Message = $"[{nameof(FolderContentItem)}.DELETE] Can't build a project identifier for project FolderContentItem {projectGroup.Key}"
                    };
                    Logger?.Log(result.Message);
                    return (result, failedClientIds);
                }

                var projectIdentifier = new ProjectIdentifier(project);
                // The documents endpoint is built with RequestUriBuilder rather than
                // TeamUriBuilder.
                var deleteUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "documents");
                var listOfDocumentsToDelete = projectGroup.Select(FolderContentItem.MapToDto).ToList();

                Logger.Log($"[FolderContentItem.DELETE] - Attemping to delete {listOfDocumentsToDelete.Count} documents for project {project.ProjectDescription}");
                try
                {
                    var results = await RestService
                        .Delete<List<ProjectDocumentsNavigationItemDto>,
                            List<MobileResponse<ProjectDocumentsNavigationItemDto>>>(deleteUri,
                                                                          listOfDocumentsToDelete,
                                                                          token)
                        .ConfigureAwait(false);

                    // Per-item responses are matched back to local items by server Id inside
                    // ProcessUpdateResult.
                    pushResult = await ProcessUpdateResult(results, deletedDocuments, failedClientIds, token).ConfigureAwait(false);
                }
                catch (ServerErrorException)
                {
                    foreach (var dto in listOfDocumentsToDelete)
                    {
                        await ProcessServerError(dto, WorkItemEntityType.Document, token);
                    }
                }
            }

            return pushResult;
        }


        /// <summary>
        /// Reads the bulk-delete response for one project's folders. Confirmed folders are removed
        /// locally, and failed ClientIds are added to the caller's list.
        /// </summary>
        private async Task<(PushResult, IEnumerable<Guid>)> ProcessFolderUpdateResult(MobileResponse<List<ProjectDocumentsNavigationItemDto>> response,
                                                                                      List<FolderContentItem> originalDeletionItems,
                                                                                      List<Guid> failedClientIds,
                                                                                      CancellationToken token)
        {
            // A null response marks every folder in the group as failed. It returns a new list of
            // their ClientIds rather than the shared list.
            if (response == null)
            {
                return (new PushResult
                        {
                            PushResultType = PushResultType.Failure,
                            Message = "Null response in ProcessFolderUpdateResult"
                        },
                        originalDeletionItems.Select(x => x.ClientId).ToList());
            }

            PushResult pushResult;
            // On a success status the response lists the folders the server actually deleted.
            if (response.HttpStatusCode.IsSuccessfulStatusCode())
            {
                var deletedItems = response.Result;
                if (deletedItems.Any())
                {
                    // For example, if A, B and C are sent and the server returns A and C, then B
                    // is recorded as failed.
                    var failedItems = originalDeletionItems.Where(x =>
                                                                       !deletedItems.Any(y => y.ClientId ==
                                                                                              x.ClientId))
                                                                .ToList();
                    if (failedItems.Any())
                    {
                        failedClientIds.AddRange(failedItems.Select(x => x.ClientId));
                    }
                    // Local rows are removed only when the response carries no error. A response
                    // flagged with an error is reported as Failure even if it lists deleted
                    // folders.
                    if (!response.HasError)
                    {
                        foreach (var item in deletedItems)
                        {
                            // Each folder is removed inside its own try block. One failed local
                            // delete is logged and does not stop the rest of the folders.
                            try
                            {
                                await Repository.DeleteFolderByClientId(item.ClientId, token);

                                await TeamErrorRepository.DeleteItemTeamErrors(item.ClientId, token).ConfigureAwait(false);

                                //now delete the folder from the folder metadata table
                                var folderToDelete = FolderMetaData.MapFromDto(item);

                                await FolderMetaDataRepository.Delete(folderToDelete, token).ConfigureAwait(false);
                            }
                            catch (Exception e)
                            {
                                Logger?.Log($"[ERROR] - Exception thrown while removing local folder {item.Name} : {item.ClientId} - {e.Message}");
                            }
                        }

                        pushResult = new PushResult
                        {
                            PushResultType = PushResultType.Complete,
                            Message = $"Sucessfully deleted {deletedItems.Count} folders"
                        };
                    }
                    else
                    {
                        pushResult = new PushResult
                        {
                            PushResultType = PushResultType.Failure,
                            Message = $"Error removing folders: " + response.ErrorMessage
                        };
                    }
                }
                else
                {
                    // A success status with an empty list is treated as Failure. In this case no
                    // ClientIds are added to the failed list.
                    pushResult = new PushResult
                    {
                        PushResultType = PushResultType.Failure,
                        Message = $"Successful response but no folders returned"
                    };
                }
            }
            else if (response.HttpStatusCode == HttpStatusCode.NotFound)
            {
                foreach (var item in originalDeletionItems)
                {
                    await Repository.DeleteFolderByClientId(item.ClientId, token);

                    await TeamErrorRepository.DeleteItemTeamErrors(item.ClientId, token).ConfigureAwait(false);

                    //now delete the folder from the folder metadata table
                    var folderToDelete = FolderMetaData.MapFromFolderContentItem(item);

                    await FolderMetaDataRepository.Delete(folderToDelete, token).ConfigureAwait(false);
                }
                
                pushResult = new PushResult
                {
                    PushResultType = PushResultType.Complete,
                    Message = "Folders already deleted"
                };
            }
            else
            {
                // The server's error message is used when there is one. Otherwise the name of the
                // HTTP status is used.
                var errorMessage = response.HasError ?
                                       response.ErrorMessage :
                                       Enum.GetName(typeof(HttpStatusCode), response.HttpStatusCode);
                Logger.Log($"[Folders.DELETE] Error while deleting folders: {errorMessage}");

                // Except skips ClientIds already recorded, so an id is not added twice across
                // groups.
                failedClientIds.AddRange(originalDeletionItems.Select(x => x.ClientId).Except(failedClientIds).ToList());
                pushResult = new PushResult
                {
                    PushResultType = PushResultType.Failure,
                    Message = $"[ERROR] - Error while deleting folders - {errorMessage}"
                };
            }

            return (pushResult, failedClientIds);
        }


        /// <summary>
        /// Matches each local item to the response whose Result.Id equals the item's Id. Items with
        /// no matching response are neither deleted nor counted as failed. The overall result comes
        /// from UpdateResultFailedIds.
        /// </summary>
        private async Task<(PushResult, IEnumerable<Guid>)> ProcessUpdateResult(List<MobileResponse<ProjectDocumentsNavigationItemDto>> results,
                                                                                   List<FolderContentItem> deletedItemList,
                                                                                   List<Guid> failedClientIds,
                                                                                   CancellationToken token)
        {
            foreach (var item in deletedItemList)
            {
                var result = results?.FirstOrDefault(x => x.Result != null && x.Result.Id == item.Id);

                if (result != null)
                {
                    // A response with no error, or with status BadRequest, both lead to the local
                    // item being removed.
                    if (!result.HasError || result.HttpStatusCode == HttpStatusCode.BadRequest)
                    {
                        await Repository.Delete(item, token);

                        await TeamErrorRepository.DeleteItemTeamErrors(item.ClientId, token)
                                                 .ConfigureAwait(false);

                        // Documents also have a row in the document table, which is deleted too.
                        // Folders do not.
                        if (!item.IsFolder)
                        {
                            var documentToDelete = Document.FolderContentItemToDocument(item);

                            await DocumentRepository.Delete(documentToDelete, token).ConfigureAwait(false);
                        }
                    }
                    else
                    {
                        // The log message joins every non-blank team error message, each followed
                        // by a newline, and then appends the response's own error message.
                        var errorMessage = "";
                        if (!result.TeamErrors.IsNullOrEmpty())
                        {
                            foreach (var error in result.TeamErrors)
                            {
                                if (!string.IsNullOrWhiteSpace(error.Message))
                                {
                                    errorMessage += error.Message + Environment.NewLine;
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(result.ErrorMessage))
                        {
                            errorMessage += result.ErrorMessage;
                        }

                        Logger.Log($"[{nameof(FolderContentItem)}.DELETE] Error while deleting {(item.IsFolder ? "Folder" : "Document")} {item}: {errorMessage}");

                        // A ClientId is added only if it is not already in the list, which keeps
                        // the list free of duplicates.
                        if (!failedClientIds.Any(x => x == item.ClientId))
                        {
                            failedClientIds.Add(item.ClientId);
                        }
                    }
                }
            }

            return UpdateResultFailedIds(deletedItemList, failedClientIds);
        }

        /// <summary>
        /// Turns the failure count into a result. If the number of failed ids equals the number of
        /// items, the result is Failure. Any smaller non-zero count gives Partial, and zero gives
        /// Complete. For example, 3 items with 1 failure gives Partial.
        /// </summary>
        private static (PushResult, IEnumerable<Guid>) UpdateResultFailedIds(
            List<FolderContentItem> deletedItems,
            List<Guid> failedClientIds)
        {
            PushResult pushResult = null;

            // Only the counts are compared, not which ids they are.
            if (failedClientIds.Count == deletedItems.Count)
            {
                pushResult = new PushResult
                                 {
                                     PushResultType = PushResultType.Failure,
                                     Message = "Failed to push all FolderContentItem records"
                                 };
            }
            else if (failedClientIds.Any())
            {
                pushResult = new PushResult
                                 {
                                     PushResultType = PushResultType.Partial,
                                     Message = "Some FolderContentItem records failed to push"
                                 };
            }
            else
            {
                pushResult = new PushResult { PushResultType = PushResultType.Complete };
            }

            return (pushResult, failedClientIds);
        }

        /// <summary>
        /// Records a server failure for a single item. The item is marked as failed to send, a
        /// TeamError is stored against it, and a PostProjectItemEvent is published.
        /// </summary>
        private async Task ProcessServerError(ProjectDocumentsNavigationItemDto folderContentItemDto, WorkItemEntityType entityType, CancellationToken token)
        {
            Logger.Log($"[{nameof(FolderContentItem)}.PUSH] Server Error");

            var folderContentId = folderContentItemDto.ClientId;
            await Repository.UpdateFailedToSend(folderContentId, token).ConfigureAwait(false);

            var errors = new List<Mobile.Common.Models.TeamError>()
            {
                new Mobile.Common.Models.TeamError()
                {
                    // The item's ClientId is used both as the error's ClientId and as its
                    // ItemClientId.
                    ClientId = folderContentId,
                    ItemClientId = folderContentId,
                    Message = "Server Internal Error"
                }
            };
            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);

            // The identifier is rebuilt from the DTO's own enterprise, business unit and project
            // Ids, together with the given entity type.
            var identifier = new ProjectItemIdentifier(folderContentItemDto.Id, folderContentItemDto.ClientId, entityType,
                new ProjectIdentifier(folderContentItemDto.EnterpriseId, folderContentItemDto.BusinessUnitId, folderContentItemDto.ProjectId));

            EventAggregator.GetEvent<PostProjectItemEvent>()
                           .Publish(new ProjectItemPostStateChanged(false, true, identifier));
        }

        protected override string GetRequestUri(object identifier)
        {
            // Returns null for anything that is not a ProjectItemIdentifier and for
            // ProjectItemIdentifier.Empty. Otherwise it builds the same endpoint as PullItem.
            if (!(identifier is ProjectItemIdentifier projectItem)
                || projectItem.Equals(ProjectItemIdentifier.Empty))
            {
                return null;
            }

            var requestUri = new TeamUriBuilder().ProjectItemEndpoint(projectItem)
                                                 .AddSection("content")
                                                 .BuildVersionedEndpoint();
            return requestUri;
        }

        /// <summary>
        /// Pushes only pending deletions. Folders are sent first, then documents, one after the
        /// other, and their outcomes are combined into a single result.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            Logger.Log($"[{nameof(FolderContentItem)}.PUSH] Push starting...");
            var deletedFolders = await Repository.GetAllFoldersPendingDelete(token);
            var deletedDocuments = await Repository.GetAllDocumentsPendingDelete(token);

            // With nothing to delete, the method returns None before checking the connection.
            if (!deletedFolders.Any() && !deletedDocuments.Any())
            {
                return FinishPush(PushResultType.None, $"[{nameof(FolderContentItem)}.PUSH] No dirty records to push");
            }

            // The connection check uses CancellationToken.None, so the caller's token does not
            // cancel it.
            var isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.None, $"[{nameof(FolderContentItem)}.PUSH] Offline. Push aborted.");
            }

            try
            {
                (var folderPushResult, var deletedFolderIds) = await PushDeletedFolders(deletedFolders, token).ConfigureAwait(false);
                (var documentPushResult, var deletedDocumentIds) = await PushDeletedDocuments(deletedDocuments, token).ConfigureAwait(false);

                // Collects the failed ClientIds from both the folder and document pushes.
                var failedClientIds = deletedFolderIds.Concat(deletedDocumentIds).ToList();

                // The failed event is published if either push is Partial or Failure.
                if (folderPushResult.PushResultType == PushResultType.Partial
                    || folderPushResult.PushResultType == PushResultType.Failure
                    || documentPushResult.PushResultType == PushResultType.Partial
                    || documentPushResult.PushResultType == PushResultType.Failure)
                {
                    EventAggregator.GetEvent<FolderContentItemsSyncFailedEvent>()
                                   .Publish(failedClientIds);
                }

                // Failure is returned only when both pushes failed.
                if (folderPushResult.PushResultType
                    == PushResultType.Failure
                    && documentPushResult.PushResultType == PushResultType.Failure)
                {
                    return FinishPush(PushResultType.Failure, $"[{nameof(FolderContentItem)}.PUSH] - All items failed to push");
                }

                // The integer values of the two result types are added together. A sum above zero
                // and at most two counts as Complete. Any other combination that was not caught
                // above falls through to Partial.
                if (((int)folderPushResult.PushResultType + (int)documentPushResult.PushResultType) > 0
                    && (int)folderPushResult.PushResultType + (int)documentPushResult.PushResultType <= 2)
                {
                    // Successfully deleted ids are all pending-delete ClientIds minus those
                    // recorded as failed.
                    var successfullyDeletedIds = deletedFolders.Select(x => x.ClientId)
                                                               .Concat(deletedDocuments.Select(x => x.ClientId))
                                                               .Except(failedClientIds)
                                                               .ToList();
                    EventAggregator.GetEvent<FolderContentItemDeleteSuccessfulEvent>()
                                   .Publish(successfullyDeletedIds);
                    return FinishPush(PushResultType.Complete, $"[{nameof(FolderContentItem)}.PUSH] Push complete!");
                }

                return FinishPush(PushResultType.Partial, $"[{nameof(FolderContentItem)}.PUSH] - some items failed to push");
            }
            catch (OperationCanceledException oex)
            {
                // On cancellation a PostProjectItemEvent with a default identifier is published,
                // and the method returns Failure.
                EventAggregator.GetEvent<PostProjectItemEvent>()
                               .Publish(new ProjectItemPostStateChanged(false, true, default(ProjectItemIdentifier)));

                return FinishPush(PushResultType.Failure, oex.Message);

            }
            catch (Exception ex)
            {
                // Unexpected exceptions are both logged and passed to LogException before the
                // event is published.
                Logger?.Log($"[EXCEPTION] - {nameof(FolderContentItemSyncProcessor)}.{nameof(Push)} - {ex}");

                LogException(ex);

                EventAggregator.GetEvent<PostProjectItemEvent>()
                               .Publish(new ProjectItemPostStateChanged(false, true, default(ProjectItemIdentifier)));

                return FinishPush(PushResultType.Failure, ex.Message);
            }
        }

        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            // Returns true when the repository reports any record pending send.
            var hasPending = (await Repository.GetRecordsPendingSendAsync(token).ConfigureAwait(false)).Any();
            return hasPending;
        }

        /// <summary>
        /// Combines pending-send and send-error records into syncing entities. Exceptions are
        /// logged and swallowed, so the result is null when the first steps fail. Callers need to
        /// handle a null result.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            List<SyncingEntity> syncingFolderContentItems = null;
            try
            {
                var pendingSend = await Repository.GetRecordsPendingSendAsync(token);
                var erroredMetaData = await Repository.GetRecordsWithSendErrorAsync(token);

                syncingFolderContentItems = pendingSend.Select(CreateSyncingEntity).ToList();
                syncingFolderContentItems.AddRange(erroredMetaData.Select(CreateSyncingEntity));
            }
            catch (OperationCanceledException oex)
            {
                Logger?.Log(oex.Message);
            }
            catch (Exception ex)
            {
                Logger?.Log(ex.Message);
            }

            return syncingFolderContentItems;
        }

        /// <summary>
        /// Wraps an item with its Id and Name, tagged as the FolderContent entity type.
        /// </summary>
        private SyncingEntity CreateSyncingEntity(FolderContentItem item)
        {
            return new SyncingEntity(item,
                                     item.Id,
                                     item.Name,
                                     SyncableEntityType.FolderContent);
        }
        
        /// <summary>
        /// Treats two items as equal when their ClientIds are equal, whatever their other fields.
        /// </summary>
        private class FolderContentItemClientIdEqualityComparer : IEqualityComparer<FolderContentItem>
        {
            public bool Equals(FolderContentItem x, FolderContentItem y)
            {
                // Two null items compare equal. A null item never equals a non-null one.
                return x?.ClientId == y?.ClientId;
            }

            public int GetHashCode(FolderContentItem folderContentItem)
            {
                // A null item hashes to -1. Otherwise the hash comes from the ClientId.
                return folderContentItem?.ClientId.GetHashCode() ?? -1;
            }
        }
    }
}
