/*
 * Declares data access for folder content items. Items can be looked up by folder id, parent
 * client Guid, document id, client Guid, or an item id paired with a FolderContentItemObjectType.
 * It also deletes folders or their contents by id or client Guid. Further calls list unsent
 * documents, folders and documents pending delete, and records pending send, pending delete or
 * with a send error.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IFolderContentItemRepository : IRepository<FolderContentItem>
	{
		/// <summary>
		/// The folder id is nullable, unlike the other long ids in this contract.
		/// </summary>
		Task<List<FolderContentItem>> GetContentsByFolderId(
			long? folderId,
			CancellationToken token);

		Task<List<FolderContentItem>> GetContentsByParentClientId(
			Guid clientId,
			CancellationToken token);

		/// <summary>
		/// Takes a FolderContentItemObjectType alongside the item id.
		/// </summary>
		Task<FolderContentItem> GetContentById(
			long itemId,
			FolderContentItemObjectType objectType,
			CancellationToken token);

		Task<FolderContentItem> GetContentByDocumentId(
			long itemId,
			CancellationToken token);

		Task<FolderContentItem> GetContentByClientId(
			Guid clientId,
			CancellationToken token);

		Task<FolderContentItem> GetContentByFolderId(
			long itemId,
			CancellationToken token);

		/// <summary>
		/// The delete methods take an optional token and return an int.
		/// </summary>
		Task<int> DeleteFolderById(
			long folderId, 
			CancellationToken token = default);

		Task<int> DeleteContentsByFolderId(
			long folderId, 
			CancellationToken token = default);

		Task<int> DeleteFolderByClientId(
			System.Guid clientId, 
			CancellationToken token = default);

		Task<List<FolderContentItem>> GetUnsentDocumentsByFolder(
			long folderId,
			CancellationToken token);

		Task<List<FolderContentItem>> GetUnsentDocumentsByParentClientId(
			Guid clientId,
			CancellationToken token);

		Task<List<FolderContentItem>> GetAllFoldersPendingDelete(CancellationToken token);
		Task<List<FolderContentItem>> GetAllDocumentsPendingDelete(CancellationToken token);
		Task<List<FolderContentItem>> GetRecordsPendingSendAsync(CancellationToken token);
		Task<List<FolderContentItem>> GetRecordsPendingDeleteAsync(CancellationToken token);
		Task<List<FolderContentItem>> GetRecordsWithSendErrorAsync(CancellationToken token);

		Task UpdateFailedToSend(
			Guid folderContentId, 
			CancellationToken token);
	}
}
