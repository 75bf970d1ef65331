/*
 * Keeps folder metadata in a local repository and moves it between the device and the server.
 * Create and edit build or update a FolderMetaData record, mark it for sending, upsert it and,
 * when a row was affected, start a background push through SyncManager. The two pull methods fetch
 * folder lists from REST endpoints and upsert each mapped item, and the readers fetch a single
 * folder, the project root or a folder's contents. Every method except GetFolderContentAsync
 * catches its own failures, logs them and returns null or nothing, so callers check for null
 * rather than catching.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Mobile.DocControlModule.Sync.Interfaces;
using Field.Models;
using Field.Models.Enums;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.DocControlModule.Services
{
    public class FolderService : Common.Services.BaseService, IFolderService
    {
        /// <summary>
        /// Holds FolderMetaData records: create and edit write to it, the pull methods fill it, and
        /// the readers query it.
        /// </summary>
        private readonly IFolderMetaDataRepository _folderMetaDataRepository;
        private readonly IFolderMetaDataSyncProcessor _folderMetaDataSyncProcessor;
        /// <summary>
        /// Holds the FolderContentItem rows used for local listings and for
        /// CreateLocalFolderContentItem.
        /// </summary>
        private readonly IFolderContentItemRepository _folderContentItemRepository;

        [Dependency]
        public Common.Services.Interfaces.IConnectionService ConnectionService { get; set; }

        /// <summary>
        /// Set by Unity property injection after the constructor runs; the pull methods call it
        /// without a null check, so an instance built outside the container fails there, and the
        /// outer catch only logs the error.
        /// </summary>
        [Dependency]
        public Common.Services.Interfaces.IRestService RestService { get; set; }

        public FolderService(IFolderMetaDataRepository folderMetaDataRepository, IFolderMetaDataSyncProcessor folderMetaDataSyncProcessor, IFolderContentItemRepository folderContentItemRepository)
        {
            _folderMetaDataRepository = folderMetaDataRepository;
            _folderMetaDataSyncProcessor = folderMetaDataSyncProcessor;
            _folderContentItemRepository = folderContentItemRepository;
        }      

        /// <summary>
        /// Create a folder locally and queue it for sending
        /// </summary>
        /// <param name="projectIdentifier">Current Project Identifier</param>
        /// <param name="folderName">Name for new Folder</param>
        /// <param name="parentId">Parent folder Id</param>
        /// <param name="parentClientId">Parent folder ClientId</param>
        /// <param name="token">CancellationToken</param>
        /// <returns>FolderMetaData of created folder</returns>
        public async Task<FolderMetaData> CreateFolderAsync(ProjectIdentifier projectIdentifier, string folderName, long parentId, Guid parentClientId, FolderType folderType, CancellationToken token = default)
        {
            // Every check runs before returning, so one log entry lists all the problems, and the
            // caller gets null rather than an exception.
            var sb = new StringBuilder();
            if (projectIdentifier.Equals(ProjectIdentifier.Empty)) sb.AppendLine($"{nameof(projectIdentifier)} cannot be empty.");
            if (string.IsNullOrWhiteSpace(folderName)) sb.AppendLine($"{nameof(folderName)} cannot be empty.");
            // A parent needs only one of its two ids. For example, parentId 0 with a non-empty
            // parentClientId passes, and parentId 42 with Guid.Empty passes; only both empty
            // fails.
            if (parentId == 0 && parentClientId == Guid.Empty) sb.AppendLine("Both parentId & parentClientId are empty");
            if (sb.Length > 0)
            {
                Logger?.Log($"Error creating folder {Environment.NewLine} {sb.ToString()}");
                return null;
            }

            FolderMetaData resultFolder = null;
            try
            {                
                // Checked once before any work; the same token is then handed to Upsert, which can
                // also cancel.
                token.ThrowIfCancellationRequested();

                resultFolder = new FolderMetaData()
                {
                    EnterpriseId = projectIdentifier.EnterpriseId,
                    BusinessUnitId = projectIdentifier.BusinessUnitId,
                    ProjectId = projectIdentifier.ProjectId,
                    FolderName = folderName,
                    ParentId = parentId,
                    ParentClientId = parentClientId,
                    FolderType = folderType,
                    ActionAuthorization = 16,
                };
                // Marked before Upsert so the row is written once, already carrying its send
                // state; marking afterwards would leave the stored copy unmarked.
                resultFolder.MarkForSending();

                // The push starts only if the repository reports at least one affected row;
                // otherwise the fallback return below yields null.
                int result = await _folderMetaDataRepository.Upsert(resultFolder, token);
                if (result > 0)
                {
                    SyncManager.StartBackgroundPush(true);
                    return resultFolder; 
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation is logged and falls through to the final return null.
                Logger?.Log($"[EXCEPTION] - Operation Cancelled - Folder not created.");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[EXCEPTION] - {ex.GetType()} - {ex.Message} - {ex.StackTrace}");
            }
            // Reached after cancellation, an exception or a zero-row upsert; nothing was stored.
            return null;
        }

        /// <summary>
        /// Edit a folder locally and queue it for sending
        /// </summary>
        /// <param name="projectIdentifier">Current Project Identifier</param>
        /// <param name="folderForEdit">Folder to be edited</param>
        /// <param name="folderName">folder new Name</param>   
        /// <param name="token">CancellationToken</param>
        /// <returns>FolderMetaData of edited folder</returns>
        public async Task<FolderMetaData> EditFolderAsync(ProjectIdentifier projectIdentifier, FolderContentItem folderForEdit, string folderName, FolderType folderType, CancellationToken token = default)
        {
            // Both checks run before returning, so a single log entry names every problem.
            var sb = new StringBuilder();
            if (projectIdentifier.Equals(ProjectIdentifier.Empty)) sb.AppendLine($"{nameof(projectIdentifier)} cannot be empty.");
            if (folderForEdit == null) sb.AppendLine($"{nameof(folderForEdit)} cannot be null.");

            if (sb.Length > 0)
            {
                Logger?.Log($"Error editing folder {Environment.NewLine} {sb.ToString()}");
                return null;
            }

            FolderMetaData resultFolder = null;
            try
            {
                token.ThrowIfCancellationRequested();

                // The stored record is found by the item's ClientId; if none exists, nothing is
                // written and the method falls through to return null.
                resultFolder = await _folderMetaDataRepository.GetFolderMetaDataByClientId(folderForEdit.ClientId, token);
                if (resultFolder != null)
                {
                    resultFolder.FolderName = folderName;
                    resultFolder.FolderType = folderType;
                    // The earlier send error is cleared before marking, so the edited record is
                    // stored as a fresh pending send rather than a failed one.
                    resultFolder.SendErrorText = null;
                    resultFolder.HasSendError = false;
                    resultFolder.MarkForSending();

                    int result = await _folderMetaDataRepository.Upsert(resultFolder, token);
                    if (result > 0)
                    {
                        // Once the edit is stored, any record with a send error that still has the
                        // folder's old name is linked to this folder, but only when the name
                        // changed.
                        var sendErrorFiles = await _folderMetaDataRepository.GetRecordsWithSendErrorAsync(token);
                        if (!sendErrorFiles.IsNullOrEmpty())
                        {
                            foreach (var sendErrorFile in sendErrorFiles)
                            {
                                // Example: renaming "Plans" to "Drawings" gives every failed
                                // record named "Plans" the edited folder's ClientId as
                                // ConflictRelatedRecordClientId; saving "Plans" as "Plans" links
                                // nothing.
                                if (sendErrorFile.FolderName == folderForEdit.Name)
                                {
                                    if (folderForEdit.Name != folderName)
                                    {
                                        sendErrorFile.ConflictRelatedRecordClientId = resultFolder.ClientId;
                                        // The row counts of these extra upserts are ignored; the
                                        // edit counts as done once the main upsert succeeds.
                                        await _folderMetaDataRepository.Upsert(sendErrorFile, token);
                                    }
                                }
                            }
                        }

                        // The push starts only after the conflict links are written, so it runs
                        // with them already stored.
                        SyncManager.StartBackgroundPush(true);
                        return resultFolder;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                Logger?.Log($"[OPERATION CANCELLED] - Folder not created.");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[EXCEPTION] - {ex.GetType()} - {ex.Message} - {ex.StackTrace}");
            }
            // As with creation, null is returned when the upsert affected no rows or threw.
            return null;
        }

        /// <summary>
        /// Writes the item straight into the content repository; it doesn't mark the item for
        /// sending or start a push.
        /// </summary>
        public async Task CreateLocalFolderContentItem(FolderContentItem folderContentItem, CancellationToken token = default)
        {
            var sb = new StringBuilder();
            if (folderContentItem == null) sb.AppendLine($"{nameof(folderContentItem)} cannot be null.");

            if (sb.Length > 0)
            {
                Logger?.Log($"Error creating local content item {Environment.NewLine} {sb.ToString()}");
                return;
            }
            try
            {
                token.ThrowIfCancellationRequested();
                await _folderContentItemRepository.Upsert(folderContentItem, token);
            }
            catch (Exception ex)
            {
                // Cancellation also lands here, because this method has no separate
                // OperationCanceledException handler; it is logged like any other error and
                // nothing is returned.
                Logger?.Log($"[EXCEPTION] - {ex.GetType()} - {ex.Message} - {ex.StackTrace}");
            }
        }

        /// <summary>
        /// Pulls the children listing of folderId from the server and upserts each mapped item;
        /// nothing is deleted, so local folders absent from the response remain. folderId isn't
        /// validated.
        /// </summary>
        public async Task GetChildrenMetaDataAsync(ProjectIdentifier projectIdentifier, long folderId, CancellationToken token = default)
        {
            try
            {
                var methodIdentifier = "[FolderService : GetChildrenMetaDataAsync]";

                var sb = new StringBuilder();
                if (projectIdentifier.Equals(ProjectIdentifier.Empty)) sb.AppendLine($"{nameof(projectIdentifier)} cannot be empty.");

                if (sb.Length > 0)
                {
                    Logger?.Log($"Error pulling full meta data children {Environment.NewLine} {sb.ToString()}");
                    return;
                }

                var requestUri = new Common.Sync.TeamUriBuilder().ProjectEndpoint(projectIdentifier).Folders(folderId).AddSection("children").BuildVersionedEndpoint();
                var response = await RestService.GetMobileResponse<List<DTOs.ProjectDocumentsNavigationItemDto>>(requestUri, token);
                // Any status other than 200 is only logged, and local data stays as it was.
                if (response.HttpStatusCode == HttpStatusCode.OK)
                {
                    var documentsNavItems = response.Result;

                    var upsertLogTimer = Logger.LogTimer($"{methodIdentifier} - [DB Upsert : {projectIdentifier.ProjectId}]");
                    // Items are upserted one at a time; an exception partway leaves the earlier
                    // items stored, and the catch below logs it, so a failed pull can leave a
                    // partial update. A null Result also ends up in that catch.
                    foreach (var documentsNavItem in documentsNavItems)
                    {
                        var newFolder = FolderMetaData.MapFromDto(documentsNavItem);
                        // After ConfigureAwait(false) the loop may continue off the caller's
                        // thread, so code after it must not rely on the calling context.
                        await _folderMetaDataRepository.Upsert(newFolder, token).ConfigureAwait(false);
                    }
                    // The timer covers only the upsert loop, not the network request.
                    upsertLogTimer.Log();
                }
                else
                {
                    Logger.Log($"FAILED: {nameof(FolderService)} - {nameof(GetChildrenMetaDataAsync)} - {response.HttpStatusCode}");
                }
            }
            catch (OperationCanceledException canceledEx)
            {
                Logger.Log($"[OPERATION CANCELED] -  FolderService - GetChildrenMetaDataAsync - {canceledEx.Message}");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(GetChildrenMetaDataAsync)} - {ex.Message}");
            }
        }

        /// <summary>
        /// Pulls the whole folder tree of the project and upserts each mapped item; a 403 response
        /// deletes the project's stored folder metadata instead.
        /// </summary>
        public async Task GetTreeAsync(ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {
            try
            {
                var methodIdentifier = "[FolderService : GetTreeAsync]";

                var sb = new StringBuilder();
                if (projectIdentifier.Equals(ProjectIdentifier.Empty)) sb.AppendLine($"{nameof(projectIdentifier)} cannot be empty.");

                if (sb.Length > 0)
                {
                    Logger?.Log($"Error pulling full folder tree {Environment.NewLine} {sb.ToString()}");
                    return;
                }

                var requestUri = new Common.Sync.TeamUriBuilder().ProjectEndpoint(projectIdentifier).Folders().AddSection("tree").BuildVersionedEndpoint();
                var response = await RestService.GetMobileResponse<List<DTOs.ProjectDocumentsNavigationItemDto>>(requestUri, token);
                if (response.HttpStatusCode == HttpStatusCode.OK)
                {
                    var documentsNavItems = response.Result;

                    var upsertLogTimer = Logger.LogTimer($"{methodIdentifier} - [DB Upsert : {projectIdentifier.ProjectId}]");
                    foreach (var documentsNavItem in documentsNavItems)
                    {
                        var newFolder = FolderMetaData.MapFromDto(documentsNavItem);
                        await _folderMetaDataRepository.Upsert(newFolder, token).ConfigureAwait(false);
                    }
                    upsertLogTimer.Log();
                }
                else
                {
                    // A 403 response clears this project's stored folder metadata, so no folders
                    // remain that the user may no longer access.
                    if (response.HttpStatusCode == HttpStatusCode.Forbidden)
                    {
                        var upsertLogTimer = Logger.LogTimer($"{methodIdentifier} - [DB Upsert : {projectIdentifier.ProjectId}]");
                        await _folderMetaDataRepository.DeleteByProjectId(projectIdentifier.ProjectId, token);
                        upsertLogTimer.Log();
                        // Returns early, so a 403 isn't also logged as a failure.
                        return;
                    }
                    // Every other non-200 status is only logged, and stored folders are kept.
                    Logger.Log($"FAILED: {nameof(FolderService)} - {nameof(GetTreeAsync)} - {response.HttpStatusCode}");
                }
            }
            catch (OperationCanceledException canceledEx)
            {
                Logger.Log($"[OPERATION CANCELED] -  FolderService - GetTreeAsync - {canceledEx.Message}");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(GetTreeAsync)} - {ex.Message}");
            }
        }

        public async Task<FolderMetaData> GetFolderAsync(long folderId, CancellationToken token = default)
        {
            // An id of 0 returns null without touching the repository. A missing folder, a
            // cancellation or a caught error also yields null, so null doesn't tell the caller
            // which of these happened.
            if (folderId == 0) return null;

            FolderMetaData folderMetaData = null;
            try
            {
                token.ThrowIfCancellationRequested();
                folderMetaData = await _folderMetaDataRepository.Read(folderId, token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                Logger?.Log($"[OPERATION CANCELLED] - GetProjectRootFolderAsync");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(GetProjectRootFolderAsync)} - {ex.Message}");
            }
            return folderMetaData;
        }

        public async Task<FolderMetaData> GetProjectRootFolderAsync(long projectId, CancellationToken token = default)
        {
            // A projectId of 0 returns null at once; otherwise the repository is asked for the
            // project's root folder, and any failure is logged and also gives null.
            if (projectId == 0) return null;

            FolderMetaData folderMetaData = null;
            try
            {
                token.ThrowIfCancellationRequested();
                folderMetaData = await _folderMetaDataRepository.ReadRootFolderByProjectId(projectId, token).ConfigureAwait(false);
            }
            catch(OperationCanceledException)
            {
                Logger?.Log($"[OPERATION CANCELLED] - GetProjectRootFolderAsync");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(GetProjectRootFolderAsync)} - {ex.Message}");
            }
            return folderMetaData;
        }

        /// <summary>
        /// The local contents of a folder known to the server.
        /// </summary>
        public async Task<IEnumerable<FolderContentItem>> GetFolderContentAsync(long folderId, CancellationToken token = default)
        {
            // Unlike the other readers, this has no try/catch, so repository exceptions and
            // cancellation reach the caller.
            return await _folderContentItemRepository.GetContentsByFolderId(folderId, token).ConfigureAwait(false);
        }
    }
}
