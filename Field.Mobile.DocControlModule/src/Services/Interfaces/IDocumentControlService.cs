using Field.DTOs;
using Field.Models;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Sync;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DocControlModule.Services.Interfaces
{
    /// <summary>
    /// Contract for reading and changing document-control folders and documents; items are
    /// addressed either by server id or by client Guid.
    /// </summary>
    public interface IDocumentControlService
    {
        Task<FolderMetaData> GetFolderMetaById(long folderId, CancellationToken ct);
        Task<FolderMetaData> GetRootFolderMetaByProjectId(long projectId, CancellationToken ct);
        /// <summary>
        /// Takes both the folder's server id and its client Guid, so contents can be found
        /// whichever identifier the folder has.
        /// </summary>
        Task<List<FolderContentItem>> GetFolderContentsAsync(long folderId, Guid clientId, CancellationToken ct);

        /// <summary>
        /// Looks an item up by client Guid; the token is optional here, unlike
        /// GetContentItemByClientIdAsync.
        /// </summary>
        Task<FolderContentItem> GetFolderContentItemByClientId(Guid itemClientId, CancellationToken token = default);
        /// <summary>
        /// The object type is needed because a server id alone does not say whether the item is a
        /// folder or a document.
        /// </summary>
        Task<FolderContentItem> GetContentItemAsync(long itemId, FolderContentItemObjectType objType, CancellationToken ct);
        Task<FolderContentItem> GetContentItemByClientIdAsync(Guid clientId, CancellationToken ct);
        Task<List<Comment>> GetItemCommentsAsync(long itemId, CommentEntityType entityType, CancellationToken ct);
        /// <summary>
        /// The parent is given as a ProjectItemIdentifier and the file size is passed with the name
        /// when the document is created.
        /// </summary>
        Task<Document> CreateDocument(ProjectItemIdentifier parentFolderIdentifier, string name, long fileSize, CancellationToken token = default);
        /// <summary>
        /// The parameter is a document version id, not a version number.
        /// </summary>
        Task<DocumentVersion> GetDocumentVersion(long documentVersion, CancellationToken token = default);
        Task SendAnnotations(FolderContentItem item, CancellationToken token = default);

        Task<FolderContentItem> GetFolderContentItem(long itemId, CancellationToken token = default);
        /// <summary>
        /// Marks an existing item for retry; it does not take an identifier, so the caller must
        /// already hold the item.
        /// </summary>
        Task MarkDocumentForRetry(FolderContentItem documentItem, CancellationToken token = default);
        /// <summary>
        /// Marks an existing item as deleted; it does not remove the item outright.
        /// </summary>
        Task MarkFolderContentItemAsDeleted(FolderContentItem documentItem, CancellationToken token = default);
        /// <summary>
        /// Gets a document by folder and document id.
        /// </summary>
        Task<FolderContentItem> GetFolderContentItemFromService(ProjectIdentifier identifier, long folderId, long documentId, CancellationToken token = default);

        /// <summary>
        /// Gets all folder content items from a folder.
        /// </summary>
        Task<List<FolderContentItem>> GetFolderContentItemsFromService(ProjectIdentifier identifier, long folderId, CancellationToken token = default);

        /// <summary>
        /// Gets a document by project id and document id.
        /// </summary>
        Task<Document> GetDocumentFromFolderContents(ProjectIdentifier identifier, long documentId, CancellationToken token = default);

        /// <summary>
        /// Client-Guid counterpart of GetDocumentFromFolderContents, with no project identifier
        /// needed.
        /// </summary>
        Task<Document> GetDocumentByClientId(Guid clientId, CancellationToken token = default);

        /// <summary>
        /// Gets a folder by project id and folder id.
        /// </summary>
        Task<FolderContentItem> GetSingleFolderById(ProjectIdentifier identifier, long folderId, CancellationToken token = default);

        /// <summary>
        /// Deactivates, marks for synchronization, and recursively deletes a collection of FolderContentItems and other FolderContentItems within them
        /// </summary>
        /// <param name="projectIdentifier">Project identifier object</param>
        /// <param name="deletedFolders">Collection of FolderContentItems</param>
        /// <param name="token">CancellationToken to abort</param>
        /// <returns>Tuple containing a Boolean indicating success, string containing an error message</returns>
        Task<(bool Success, string Message)> DeleteFolderContentItem(ProjectIdentifier projectIdentifier, List<FolderContentItem> deletedFolders, CancellationToken token = default);

        /// <summary>
        /// Recursively deletes a FolderContentItem and FolderContentItems within it
        /// </summary>
        /// <param name="projectIdentifier">Project identifier object</param>
        /// <param name="deletedFolderContentItems">FolderContentItem to be deleted</param>
        /// <param name="token">CancellationToken to abort</param>
        /// <returns>Tuple containing a Boolean indicating success, string containing an error message</returns>
        Task<(bool Success, string Message)> DeleteFolderItem(ProjectIdentifier projectIdentifier, List<FolderContentItem> deletedFolderContentItems, CancellationToken token = default);

        /// <summary>
        /// Looks up by server id only, with no object type, unlike GetContentItemAsync.
        /// </summary>
        Task<FolderContentItem> GetContentItemByFolderAsync(long itemId, CancellationToken ct);
    }
}
