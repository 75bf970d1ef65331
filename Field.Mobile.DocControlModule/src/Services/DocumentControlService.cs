/*
 * Serves the document-control screens from the local repositories and from the server. It reads
 * folders, folder contents, documents, versions and comments, creates documents, and stages
 * deletions, retries and annotation sends for sync. For folder and document fetches it reconciles
 * the local store with the server's response. Collaborators arrive by Unity property injection,
 * and each public method links the caller's token with the inherited service Token, so cancelling
 * either one stops the work. Most methods turn cancellation into an empty list, a null or a silent
 * return rather than an exception. Writes are marked with MarkForSending or MarkForDeletion and
 * then saved, leaving the upload or server delete to sync; only SendAnnotations starts a push
 * itself.
 */
using Field.DTOs;
using Field.Mobile.Common;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Models;
using Field.Strings;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.DocControlModule.Services
{
    /// <summary>
    /// Token and Logger are not declared here, so they are inherited from the base service. Every
    /// collaborator below is a settable property that Unity fills after the object is built.
    /// </summary>
    public class DocumentControlService : BaseService, IDocumentControlService
    {
        /// <summary>
        /// Each [Dependency] property is assigned by the container during resolution, so a method
        /// that runs before resolution completes would find these null.
        /// </summary>
        [Dependency] public IActivityLogRepository ActivityLogRepository { get; set; }
        [Dependency] public ICommentRepository CommentRepository { get; set; }
        [Dependency] public IFolderMetaDataRepository FolderMetaDataRepository { get; set; }
        [Dependency] public IFolderContentItemRepository FolderContentItemRepository { get; set; }
        [Dependency] public IDocumentRepository DocumentRepository { get; set; }
        [Dependency] public IDocumentVersionRepository DocumentVersionRepository { get; set; }
        [Dependency] public IDocumentCacheService DocumentCacheService { get; set; }
        [Dependency] public IEventAggregator EventAggregator { get; set; }
        [Dependency] public IRestService RestService { get; set; }
        [Dependency] public IConnectionService ConnectionService { get; set; }
        [Dependency] public ITeamErrorRepository TeamErrorRepository { get; set; }
        /// <summary>
        /// In this class the sync manager is used only by SendAnnotations, to start a background
        /// push after annotations are saved.
        /// </summary>
        [Dependency] public ISyncManager SyncManager { get; set; }

        /// <summary>
        /// Builds the contents of one folder from local data only, with no server call. Contents
        /// that name the folder by its client id form the start of the list, and contents found by
        /// its server id are appended after them.
        /// </summary>
        public async Task<List<FolderContentItem>> GetFolderContentsAsync(long folderId, Guid clientId, CancellationToken ct)
        {
            // Cancels when either the caller's token or the service's own Token is cancelled, so
            // every read stops if the service is shut down.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    // This check runs before any repository is touched, so an already-cancelled
                    // token returns an empty list without running a query. The same early check is
                    // repeated in most methods below.
                    linkedCts.Token.ThrowIfCancellationRequested();
                    // The comparer is stateless and matches items by ClientId alone. It is what
                    // lets the two result sets below be combined without repeats.
                    var comparer = new FolderContentItemClientIdEqualityComparer();

                    var folderDocuments = new List<FolderContentItem>();

                    // This placeholder is what the Id check below reads when clientId is empty. A
                    // metadata lookup that finds nothing yields null, and the null check below
                    // covers that case.
                    var folderMetaData = new FolderMetaData();

                    // An empty client id skips both client-id lookups, and only the folderId
                    // argument is used.
                    if (clientId != Guid.Empty)
                    {
                        // The metadata and the contents are both looked up by the same folder
                        // client id.
                        folderMetaData = await FolderMetaDataRepository.GetFolderMetaDataByClientId(clientId, linkedCts.Token);
                        folderDocuments = await FolderContentItemRepository.GetContentsByParentClientId(clientId, linkedCts.Token);
                    }

                    if (folderMetaData != null)
                    {
                        // A stored server Id takes precedence over the folderId argument; zero
                        // means the metadata has none, so the argument is kept. For example, an
                        // argument of 0 with a metadata Id of 42 reads the contents of folder 42.
                        if (folderMetaData.Id != 0)
                        {
                            folderId = folderMetaData.Id;
                        }
                    }

                    // A zero here means that neither the argument nor the stored metadata has a
                    // server id. For example, clientId set, metadata Id 0 and folderId 0 return
                    // only the client-id results.
                    if (folderId != 0)
                    {
                        var folderContents = await FolderContentItemRepository.GetContentsByFolderId(folderId, linkedCts.Token);
                        // Results from the client-id query are added first. Folder-id results
                        // whose ClientId matches one already present are meant to be skipped, so
                        // an item found both ways appears once.
                        folderDocuments.AddRangeIgnoringDuplicates(folderContents, comparer);
                    }

                    // On an empty clientId with folderId 0, no query runs and the empty starting
                    // list is returned.
                    return folderDocuments;
                }
                catch (OperationCanceledException)
                {
                    // Only cancellation is caught here; any other repository exception propagates
                    // to the caller.
                    return new List<FolderContentItem>();
                }
            }
        }

        /// <summary>
        /// Reads the locally stored comments for one item and entity type. Cancellation gives an
        /// empty list, and other exceptions propagate.
        /// </summary>
        public async Task<List<Comment>> GetItemCommentsAsync(long itemId, CommentEntityType entityType, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    return await CommentRepository.ReadComments(itemId, entityType, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return new List<Comment>();
                }
            }
        }

        /// <summary>
        /// Reads folder metadata by its server id from the local store. A null result can mean the
        /// folder is missing, the read was cancelled, or the read failed and was logged.
        /// </summary>
        public async Task<FolderMetaData> GetFolderMetaById(long folderId, CancellationToken ct)
        {
            FolderMetaData folder = null;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    folder = await FolderMetaDataRepository.Read(folderId, linkedCts.Token);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation returns null, just like a missing folder. Other exceptions are
                    // logged and also end in null.
                    return folder;
                }
                catch (Exception exc)
                {
                    // The null-conditional call means a logger that was never injected does not
                    // throw a second exception from inside this catch.
                    Logger?.Log($"[EXCEPTION:{exc.GetType()}] - {nameof(GetFolderMetaById)} - {exc.Message}");
                }
            }

            return folder;
        }

        /// <summary>
        /// Reads the project's root folder metadata from the local store. It follows the same
        /// null-on-cancel and log-and-null-on-error pattern as GetFolderMetaById.
        /// </summary>
        public async Task<FolderMetaData> GetRootFolderMetaByProjectId(long projectId, CancellationToken ct)
        {
            FolderMetaData folder = null;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    folder = await FolderMetaDataRepository.ReadRootFolderByProjectId(projectId, linkedCts.Token);
                }
                catch (OperationCanceledException)
                {
                    return folder;
                }
                catch (Exception exc)
                {
                    Logger?.Log($"[EXCEPTION:{exc.GetType()}] - {nameof(GetRootFolderMetaByProjectId)} - {exc.Message}");
                }
            }

            return folder;
        }

        /// <summary>
        /// Looks up a single content item through the repository's folder-id query. Cancellation
        /// yields null, while other exceptions are not caught and reach the caller.
        /// </summary>
        public async Task<FolderContentItem> GetContentItemByFolderAsync(long itemId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    var content = await FolderContentItemRepository.GetContentByFolderId(itemId, linkedCts.Token);

                    return content;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The item id and the object type are passed together, so the same numeric id under a
        /// different object type is a different lookup.
        /// </summary>
        public async Task<FolderContentItem> GetContentItemAsync(long itemId, FolderContentItemObjectType objType, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    var firstOrDefault = await FolderContentItemRepository.GetContentById(itemId, objType, linkedCts.Token);

                    return firstOrDefault;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Reads a content item by its client id. Cancellation gives null, and other exceptions
        /// propagate.
        /// </summary>
        public async Task<FolderContentItem> GetContentItemByClientIdAsync(Guid clientId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    var folderContentItem = await FolderContentItemRepository.GetContentByClientId(clientId, linkedCts.Token);

                    return folderContentItem;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The document and its first version are built together and both staged for sending, so
        /// sync uploads them as a pair.
        /// </summary>
        public async Task<Document> CreateDocument(ProjectItemIdentifier parentFolderIdentifier, string name, long fileSize, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                // ParentId copies the folder's server id and ParentClientId its client id, so the
                // new document can be tied to its folder by either key. ModifiedDate is taken in
                // UTC from the shared time provider.
                var document = new Document
                {
                    EnterpriseId = parentFolderIdentifier.EnterpriseId,
                    BusinessUnitId = parentFolderIdentifier.BusinessUnitId,
                    ProjectId = parentFolderIdentifier.ProjectId,
                    ParentId = parentFolderIdentifier.ItemId,
                    ParentClientId = parentFolderIdentifier.ItemClientId,
                    Name = name,
                    ModifiedDate = TimeProvider.Current.UtcNow
                };

                // The version refers to its document by the document's client id as it stands
                // right after construction. DocumentClientId and ParentClientId are copied, not
                // kept linked, so they must be set here.
                var documentVersion = new DocumentVersion
                {
                    FileName = name,
                    FileSize = fileSize,
                    DocumentClientId = document.ClientId,
                    ParentClientId = document.ParentClientId
                };

                // The version file id starts as the version's own client id, which links the file
                // to this version before any server id exists.
                documentVersion.VersionFileId = documentVersion.ClientId;
                // Both the object reference and the version's client id are stored on the
                // document. The client id is the link that still works before the server has
                // assigned any ids.
                document.CurrentVersion = documentVersion;
                document.CurrentVersionClientId = documentVersion.ClientId;
                // This copies whatever Id the new version holds at creation. Only the client ids
                // are linked here.
                document.CurrentVersionId = documentVersion.Id;

                // Both records are staged before saving. The document is saved before its version,
                // so the version never exists locally without its parent.
                document.MarkForSending();
                documentVersion.MarkForSending();

                try
                {
                    // Because cancellation is swallowed below, the caller always gets the built
                    // document back. The result does not show whether both, one or neither record
                    // was saved.
                    linkedCts.Token.ThrowIfCancellationRequested();

                    // Saving is keyed by client id because a new record has no server id yet.
                    await DocumentRepository.UpsertByClientId(document, linkedCts.Token);
                    await DocumentVersionRepository.UpsertByClientId(documentVersion, linkedCts.Token);
                }
                catch (OperationCanceledException)
                { }

                return document;
            }
        }

        /// <summary>
        /// Reads a content item by the key that the repository's Read takes.
        /// GetDocumentFromFolderContents calls it with a document id.
        /// </summary>
        public async Task<FolderContentItem> GetFolderContentItem(long itemId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    return await FolderContentItemRepository.Read(itemId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Behaves like GetContentItemByClientIdAsync, but uses ConfigureAwait(false) and takes an
        /// optional token.
        /// </summary>
        public async Task<FolderContentItem> GetFolderContentItemByClientId(Guid itemClientId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    return await FolderContentItemRepository.GetContentByClientId(itemClientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Re-stages a document and its current version that failed to upload. The document is
        /// found by the content item's own ClientId, so this relies on a content item and its
        /// document sharing one client id.
        /// </summary>
        public async Task MarkDocumentForRetry(FolderContentItem documentItem, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    var document = await DocumentRepository.ReadByClientId(documentItem.ClientId, linkedCts.Token);

                    // Only records that failed to send are re-staged. Records already pending or
                    // already sent are left as they are.
                    if ((document != null) && document.HasSendError)
                    {
                        document.MarkForSending();
                        await DocumentRepository.UpsertByClientId(document, linkedCts.Token);
                    }

                    // The version is looked up even when the document was missing or not in error.
                    // Each of the two records is re-staged on its own send-error flag.
                    var documentVersion = await DocumentVersionRepository.ReadByClientId(documentItem.CurrentVersionClientId, linkedCts.Token);

                    if ((documentVersion != null) && documentVersion.HasSendError)
                    {
                        documentVersion.MarkForSending();
                        await DocumentVersionRepository.UpsertByClientId(documentVersion, linkedCts.Token);
                    }

                    // This only marks the passed item in memory. It is not saved here, so the
                    // caller must persist it.
                    documentItem.MarkForSending();
                }
                catch (OperationCanceledException)
                { }
            }
        }

        /// <summary>
        /// An empty clientId makes this a no-op. The stored row is flagged and saved with Upsert,
        /// and its removal is left to sync.
        /// </summary>
        public async Task MarkFolderMetaDataAsDeleted(Guid clientId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    if (clientId != Guid.Empty)
                    {
                        var retVal = await FolderMetaDataRepository.ReadByClientId(clientId, linkedCts.Token);

                        // A record already marked deleted is not marked or saved again. A missing
                        // record is ignored.
                        if ((retVal != null) && !retVal.IsDeleted)
                        {
                            // The row stays in the local store, flagged for deletion.
                            retVal.MarkForDeletion();

                            await FolderMetaDataRepository.Upsert(retVal, linkedCts.Token);
                        }
                    }
                }
                catch (OperationCanceledException)
                { }
            }
        }

        /// <summary>
        /// A null item makes this a no-op. The flag is set on the row read back by client id, and
        /// that row is what gets saved.
        /// </summary>
        public async Task MarkFolderContentItemAsDeleted(FolderContentItem documentItem, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    if (documentItem != null)
                    {
                        var retVal = await FolderContentItemRepository.ReadByClientId(documentItem.ClientId, linkedCts.Token);

                        if ((retVal != null) && !retVal.IsDeleted)
                        {
                            retVal.MarkForDeletion();

                            await FolderContentItemRepository.Upsert(retVal, linkedCts.Token);
                        }
                    }
                }
                catch (OperationCanceledException)
                { }
            }
        }

        /// <summary>
        /// A null document, or no stored row with its client id, makes this a no-op.
        /// </summary>
        public async Task MarkDocumentAsDeleted(Document document, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    if (document != null)
                    {
                        var retVal = await DocumentRepository.ReadByClientId(document.ClientId, linkedCts.Token);

                        if ((retVal != null) && !document.IsDeleted)
                        {
                            // The record is both flagged as deleted locally and staged for a
                            // delete on sync.
                            retVal.MarkAsDeleted();
                            retVal.MarkForDeletion();

                            await DocumentRepository.Upsert(retVal, linkedCts.Token);
                        }
                    }
                }
                catch (OperationCanceledException)
                { }
            }
        }

        /// <summary>
        /// Fetches the folder's contents from the server but stores only the entry for documentId.
        /// Non-success statuses prune local data.
        /// </summary>
        public async Task<FolderContentItem> GetFolderContentItemFromService(ProjectIdentifier identifier, long folderId, long documentId, CancellationToken token = default)
        {
            // Stays null for every path except a successful response that contains the requested
            // document.
            FolderContentItem documentFolderContentItem = null;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    // The endpoint is the project endpoint followed by the folder id and a
                    // "content" section, in its versioned form. GetFolderContentItemsFromService
                    // builds the same endpoint.
                    var queryEndpoint = new TeamUriBuilder().ProjectEndpoint(identifier)
                        .Folders(folderId)
                        .AddSection("content")
                        .BuildVersionedEndpoint();

                    // The response wrapper carries the HTTP status and the deserialized Result. A
                    // null wrapper is treated as a failed fetch.
                    var result = await RestService.GetMobileResponse<List<NavigationGridItemDto>>(queryEndpoint, linkedCts.Token);

                    if (result == null)
                    {
                        Logger?.Log("[ERROR] - Null response attempting fetch from document service.");

                        return documentFolderContentItem;
                    }

                    if (result.HttpStatusCode.IsSuccessfulStatusCode())
                    {
                        // A success with a null Result returns null and leaves local data
                        // unchanged. Only an empty, non-null list clears the folder.
                        if (result.Result == null) return documentFolderContentItem;

                        // A successful but empty response means the folder is empty on the server,
                        // so all local contents of the folder are removed.
                        if (!(result.Result.Count > 0))
                        {
                            // The count that the repository reports is used only in the log line.
                            // The method still returns null in this branch.
                            var attemptCount = await FolderContentItemRepository.DeleteContentsByFolderId(folderId, linkedCts.Token);

                            Logger?.Log($"[REMOVED {attemptCount} RECORDS] - Service Response: Folder empty");
                        }
                        else
                        {
                            // Only the entry for the requested document is saved. Other entries in
                            // the response are not written locally.
                            var dto = result.Result.FirstOrDefault(x => x.DocumentId == documentId);

                            // If the document is not in the server listing, nothing is saved or
                            // deleted and the method returns null.
                            if (dto == null) return documentFolderContentItem;

                            // Map to DB and save
                            documentFolderContentItem = FolderContentItem.MapFromDto(dto);

                            if (documentFolderContentItem == null) return documentFolderContentItem;

                            // ItemId is composed from the folder, document and row ids so that it
                            // matches the key local lookups use.
                            documentFolderContentItem.ItemId = FolderContentItem.SetItemID(documentFolderContentItem.FolderId, documentFolderContentItem.DocumentId, documentFolderContentItem.Id);

                            // Upsert replaces an existing row with the same key or inserts a new
                            // one.
                            await FolderContentItemRepository.Upsert(documentFolderContentItem, linkedCts.Token).ConfigureAwait(false);
                        }
                    }
                    else if (result.HttpStatusCode == HttpStatusCode.Unauthorized || result.HttpStatusCode == HttpStatusCode.Forbidden)
                    {
                        // The status name is upper-cased for the log tag, for example Forbidden is
                        // logged as FORBIDDEN. The folder's contents are deleted before the folder
                        // row itself, so no contents are left pointing at a removed folder.
                        Logger?.Log($"[{Enum.GetName(typeof(HttpStatusCode), result.HttpStatusCode).ToUpper()}] - Not authorized to access folder: {folderId}");
                        await FolderContentItemRepository.DeleteContentsByFolderId(folderId, linkedCts.Token).ConfigureAwait(false);
                        await FolderContentItemRepository.DeleteFolderById(folderId, linkedCts.Token).ConfigureAwait(false);
                    }
                    else if (result.HttpStatusCode == HttpStatusCode.NotFound)
                    {
                        // A missing folder gets the same cleanup as an unauthorized one; only the
                        // log text differs.
                        Logger?.Log($"[NOT FOUND] - Folder {folderId} not available");
                        await FolderContentItemRepository.DeleteContentsByFolderId(folderId, linkedCts.Token).ConfigureAwait(false);
                        await FolderContentItemRepository.DeleteFolderById(folderId, linkedCts.Token).ConfigureAwait(false);
                    }
                    else
                    {
                        // Any other status, such as a server error, leaves local data untouched so
                        // offline content stays available.
                        Logger.Log($"FAILED: {nameof(DocumentControlService)} - {nameof(GetFolderContentItemFromService)} - {result.HttpStatusCode}");
                    }
                }
                catch (OperationCanceledException ex)
                {
                    // If cancellation arrives during the upsert, the mapped item is still returned
                    // even though it may not have been saved.
                    Logger.Log($"OPERATION CANCELLED EXCEPTION: DocumentControlService - GetFolderContentItemFromService - {ex.Message}");
                }

                return documentFolderContentItem;
            }
        }

        /// <summary>
        /// Fetches the whole listing of a folder from the server and saves every entry locally. It
        /// returns the mapped list only after a successful, non-empty response.
        /// </summary>
        public async Task<List<FolderContentItem>> GetFolderContentItemsFromService(ProjectIdentifier identifier, long folderId, CancellationToken token = default)
        {
            List<FolderContentItem> folderContents = null;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    var queryEndpoint = new TeamUriBuilder().ProjectEndpoint(identifier)
                        .Folders(folderId)
                        .AddSection("content")
                        .BuildVersionedEndpoint();

                    var result = await RestService.GetMobileResponse<List<NavigationGridItemDto>>(queryEndpoint, linkedCts.Token);

                    // A null wrapper returns null without logging.
                    if (result == null) return folderContents;

                    if (result.HttpStatusCode.IsSuccessfulStatusCode())
                    {
                        // A null or empty successful response returns null and deletes nothing.
                        // This differs from the single-item fetch above, which clears the folder
                        // on an empty response.
                        if (result.Result.IsNullOrEmpty()) return folderContents;

                        // Items are upserted only, so local items no longer returned by the server
                        // are not removed here.
                        folderContents = result.Result.Select(x => FolderContentItem.MapFromDto(x)).ToList();

                        // The whole mapped list is passed to the repository in a single call.
                        await FolderContentItemRepository.UpsertAll(folderContents, linkedCts.Token).ConfigureAwait(false);
                    }
                    else if (result.HttpStatusCode == HttpStatusCode.Unauthorized || result.HttpStatusCode == HttpStatusCode.Forbidden)
                    {
                        // The handling of forbidden, unauthorized and missing folders matches the
                        // single-item fetch above: contents first, then the folder row.
                        Logger?.Log($"[{Enum.GetName(typeof(HttpStatusCode), result.HttpStatusCode).ToUpper()}] - Not authorized to access folder: {folderId}");
                        await FolderContentItemRepository.DeleteContentsByFolderId(folderId, linkedCts.Token).ConfigureAwait(false);
                        await FolderContentItemRepository.DeleteFolderById(folderId, linkedCts.Token).ConfigureAwait(false);
                    }
                    else if (result.HttpStatusCode == HttpStatusCode.NotFound)
                    {
                        Logger?.Log($"[NOT FOUND] - Folder {folderId} not available");
                        await FolderContentItemRepository.DeleteContentsByFolderId(folderId, linkedCts.Token).ConfigureAwait(false);
                        await FolderContentItemRepository.DeleteFolderById(folderId, linkedCts.Token).ConfigureAwait(false);
                    }
                    else
                    {
                        Logger.Log($"[FAILED] - {nameof(DocumentControlService)} - {nameof(GetFolderContentItemFromService)} - {result.HttpStatusCode}");
                    }
                }
                catch (OperationCanceledException ex)
                {
                    Logger.Log($"[OPERATION CANCELED] -  DocumentControlService - GetFolderContentItemFromService - {ex.Message}");
                }

                // Only a successful, non-empty response produces a list. Every other path,
                // including cancellation, returns null.
                return folderContents;
            }
        }

        /// <summary>
        /// Fetches one document from the server and maps it. The mapped document is returned
        /// without being stored locally.
        /// </summary>
        public async Task<Document> GetDocumentFromFolderContents(ProjectIdentifier identifier, long documentId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    // The endpoint is the project endpoint followed by the document id, in its
                    // versioned form.
                    var queryEndpoint = new TeamUriBuilder().ProjectEndpoint(identifier).Documents(documentId).BuildVersionedEndpoint();
                    var result = await RestService.GetMobileResponse<ExpandedDocumentDto>(queryEndpoint, linkedCts.Token);

                    if (result == null) return null;

                    if (result.HttpStatusCode.IsSuccessfulStatusCode())
                    {
                        return Document.MapFromDto(result.Result);
                    }
                    else if (result.HttpStatusCode == HttpStatusCode.NotFound)
                    {
                        // A missing document is staged for deletion through sync, while an
                        // unauthorized one is removed locally at once below.
                        var folderContent = await GetFolderContentItem(documentId, linkedCts.Token);

                        // MarkFolderContentItemAsDeleted does nothing on a null item, so a
                        // document with no local entry is left alone.
                        await MarkFolderContentItemAsDeleted(folderContent, linkedCts.Token);
                    }
                    else if (result.HttpStatusCode == HttpStatusCode.Unauthorized || result.HttpStatusCode == HttpStatusCode.Forbidden)
                    {
                        Logger?.Log($"[{Enum.GetName(typeof(HttpStatusCode), result.HttpStatusCode).ToUpper()}] - Not authorized to access document: {documentId}");

                        var folderContent = await GetFolderContentItem(documentId, linkedCts.Token);

                        // The Delete here removes the row at once, with no staging and no sync
                        // step.
                        if (folderContent != null)
                        {
                            await FolderContentItemRepository.Delete(folderContent, linkedCts.Token);
                        }
                    }
                }
                catch (OperationCanceledException ex)
                {
                    Logger.Log($"[OPERATION CANCELED]: DocumentControlService - GetDocumentFromFolderContents - {ex.Message}");
                }

                // Only a successful response returns a document. Every other status, a null
                // response and cancellation all return null.
                return null;
            }
        }

        /// <summary>
        /// Fetches a single folder entry from the server, without the "content" section, and stores
        /// it as a content item.
        /// </summary>
        public async Task<FolderContentItem> GetSingleFolderById(ProjectIdentifier identifier, long folderId, CancellationToken token = default)
        {
            FolderContentItem folder = null;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    var queryEndpoint = new TeamUriBuilder().ProjectEndpoint(identifier)
                        .Folders(folderId)
                        .BuildVersionedEndpoint();

                    var result = await RestService.GetMobileResponse<NavigationGridItemDto>(queryEndpoint, linkedCts.Token);

                    if (result == null) return folder;

                    if (result.HttpStatusCode.IsSuccessfulStatusCode())
                    {
                        // The mapping result is checked for null before it is changed or saved.
                        folder = FolderContentItem.MapFromDto(result.Result);

                        if (folder != null)
                        {
                            // The object type is set to 3 no matter what the mapping produced.
                            folder.ObjectTypeId = 3;

                            await FolderContentItemRepository.Upsert(folder, linkedCts.Token).ConfigureAwait(false);
                        }
                    }
                    else if (result.HttpStatusCode == HttpStatusCode.Unauthorized || result.HttpStatusCode == HttpStatusCode.Forbidden || result.HttpStatusCode == HttpStatusCode.NotFound)
                    {
                        Logger?.Log($"[{Enum.GetName(typeof(HttpStatusCode), result.HttpStatusCode).ToUpper()}] - Not authorized to access folder: {folderId}");
                        // Unlike the listing fetches, this branch removes only the folder row and
                        // leaves its contents in place. NotFound is handled here together with the
                        // authorization statuses.
                        await FolderContentItemRepository.DeleteFolderById(folderId, linkedCts.Token).ConfigureAwait(false);
                    }
                }
                catch (OperationCanceledException ex)
                {
                    Logger.Log($"[OPERATION CANCELED] - DocumentControlService - GetDocumentFromFolderContents - {ex.Message}");
                }

                return folder;
            }
        }

        /// <summary>
        /// An empty list returns (false, null). Each file is staged as deleted and then its
        /// matching document, and any exception returns Delete_Failed.
        /// </summary>
        public async Task<(bool Success, string Message)> DeleteFolderContentItem(ProjectIdentifier projectIdentifier, List<FolderContentItem> deletedFiles, CancellationToken token = default)
        {
            (bool Success, string Message) result = (Success: false, Message: null);

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Each item is processed in turn, so a failure partway leaves the earlier
                    // items already marked.
                    foreach (var file in deletedFiles)
                    {
                        // The marking helpers catch their own cancellation, so the catch below
                        // sees only other failures.
                        await MarkFolderContentItemAsDeleted(file, token);

                        // When the conversion gives null, only the content entry is marked for
                        // deletion.
                        var document = Document.FolderContentItemToDocument(file);

                        if (document != null)
                        {
                            await MarkDocumentAsDeleted(document, token);
                        }

                        // The deletions are only staged. The server removes them when sync runs.
                        result = (Success: true, Message: FieldLocalization.Delete_Offline); //delete staged offline
                    }
                }
                catch (Exception e)
                {
                    Logger.Log($"Error deleting foldercontent - {e.Message}");
                    // Any exception replaces an earlier success, so the caller sees Delete_Failed
                    // even though some items may already be marked.
                    result = (Success: false, Message: FieldLocalization.Delete_Failed);
                }
            }

            return result;
        }

        /// <summary>
        /// Result starts as success, so an empty list returns (true, Delete_Offline).
        /// DeleteFolderContentItem returns (false, null) for the same empty input.
        /// </summary>
        public async Task<(bool Success, string Message)> DeleteFolderItem(ProjectIdentifier projectIdentifier, List<FolderContentItem> deletedFolders, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                (bool Success, string Message) result = (Success: true, Message: null);

                try
                {
                    foreach (var folder in deletedFolders)
                    {
                        // A folder with a name conflict is removed locally at once instead of
                        // being staged for sync. Its metadata is deleted only if a folder row was
                        // actually removed.
                        if (folder.HasNameConflict)
                        {
                            // The repository returns how many folder rows were removed; zero
                            // counts as a failure for this folder.
                            int deleteResult = await FolderContentItemRepository.DeleteFolderByClientId(folder.ClientId, token);

                            if (deleteResult > 0)
                            {
                                // The metadata is found by the same client id as the content
                                // entry, so a folder's metadata and its content entry share one
                                // client id.
                                FolderMetaData folderMetaData = await FolderMetaDataRepository.GetFolderMetaDataByClientId(folder.ClientId, token);
                                await FolderMetaDataRepository.Delete(folderMetaData, token);

                                // Once any conflict delete has failed, Success stays false, so
                                // later successes do not flip it back. For example, a failure
                                // followed by a success still returns (false, Delete_Failed).
                                if (result.Success) result = (Success: true, Message: FieldLocalization.Delete_Successful); //deleted successfully
                            }
                            else
                            {
                                result = (Success: false, Message: FieldLocalization.Delete_Failed);
                            }
                        }
                        else
                        {
                            // A folder without a conflict is staged for deletion, first its
                            // content entry and then its metadata.
                            await MarkFolderContentItemAsDeleted(folder, token);
                            // The metadata is marked by the folder's client id, on the same rule
                            // as the conflict branch above.
                            await MarkFolderMetaDataAsDeleted(folder.ClientId, token);
                        }
                    }

                    // Any run that keeps Success true ends with Delete_Offline, which overwrites a
                    // Delete_Successful set in the loop. For example, one conflict folder removed
                    // and one folder staged returns (true, Delete_Offline).
                    if (result.Success) result = (Success: true, Message: FieldLocalization.Delete_Offline);  //delete staged offline
                }
                catch (Exception e)
                {
                    Logger.Log($"Error deleting foldercontent - {e.Message}");
                    result = (Success: false, Message: FieldLocalization.Delete_Failed);
                }

                return result;
            }
        }

        /// <summary>
        /// Reads a stored version by its server id. Cancellation gives null, and other exceptions
        /// propagate.
        /// </summary>
        public async Task<DocumentVersion> GetDocumentVersion(long versionId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // There is no early cancellation check here, so a cancelled token surfaces
                    // only through the repository call.
                    return await DocumentVersionRepository.ReadById(versionId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Every exception is caught here, not only cancellation, so a null result can mean
        /// missing, cancelled or failed.
        /// </summary>
        public async Task<Document> GetDocumentByClientId(Guid clientId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await DocumentRepository.ReadByClientId(clientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Saves the item's annotations on its current version, stages that version for sending and
        /// starts a background push.
        /// </summary>
        public async Task SendAnnotations(FolderContentItem item, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                // A copy is saved, so the upsert doesn't change the caller's item.
                var newItem = new FolderContentItem();
                newItem.CopyFrom(item);

                // This read happens before the cancellation check and outside the try, so any
                // exception it throws, cancellation included, reaches the caller.
                var version = await DocumentVersionRepository.ReadByClientId(item.CurrentVersionClientId, linkedCts.Token).ConfigureAwait(false);

                // When no local version exists, one is built from the item's fields with a fresh
                // client id used as its file id.
                if (version == null)
                {
                    // Missing server ids on the item become 0 on the new version. The document
                    // client id is taken from the item's own ClientId.
                    version = new DocumentVersion
                    {
                        Id = item.CurrentVersionId.GetValueOrDefault(),
                        FileName = item.Name,
                        FileSize = item.FileSize,
                        DocumentId = item.DocumentId.GetValueOrDefault(),
                        DocumentClientId = item.ClientId,
                        ActionAuthorization = item.ActionAuthorization,
                        EnterpriseId = item.EnterpriseId,
                        ProjectId = item.ProjectId,
                        BusinessUnitId = item.BusinessUnitId,
                        Annotations = item.Annotations
                    };
                    version.VersionFileId = version.ClientId;
                }

                // The item's annotations always replace those stored on the version, including
                // when the version already existed.
                version.Annotations = item.Annotations;
                // This marks the version for upload by the next sync.
                version.MarkForSending();

                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    // The version is saved before the item copy, so a failure on the second save
                    // leaves the version staged without the updated item.
                    await DocumentVersionRepository.UpsertByClientId(version, linkedCts.Token).ConfigureAwait(false);
                    await FolderContentItemRepository.Upsert(newItem, linkedCts.Token).ConfigureAwait(false);

                    // The push starts only after both saves succeed. On cancellation nothing is
                    // pushed.
                    SyncManager.StartBackgroundPush(true);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// Treats two content items as equal when their ClientId values match, so the same item
        /// loaded by two queries can be recognized.
        /// </summary>
        private class FolderContentItemClientIdEqualityComparer : IEqualityComparer<FolderContentItem>
        {
            /// <summary>
            /// Two null items count as equal, and a null item never equals a non-null one.
            /// </summary>
            public bool Equals(FolderContentItem x, FolderContentItem y)
            {
                return x?.ClientId == y?.ClientId;
            }

            /// <summary>
            /// A null item hashes to -1. Items with equal client ids hash alike, which is what
            /// Equals requires.
            /// </summary>
            public int GetHashCode(FolderContentItem folderContentItem)
            {
                return folderContentItem?.ClientId.GetHashCode() ?? -1;
            }
        }
    }
}
