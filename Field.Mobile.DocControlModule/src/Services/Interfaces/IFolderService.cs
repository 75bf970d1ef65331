/*
 * Defines the asynchronous contract for folder work within a project: reading folder contents and
 * metadata, fetching a project's root folder, loading the folder tree or one folder's children,
 * and creating, editing or locally storing folder items. Every method takes an optional
 * cancellation token.
 */
using Field.Models;
using Field.Models.Enums;
using Field.Mobile.Common.Sync;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DocControlModule.Services.Interfaces
{
	public interface IFolderService
	{
		Task<IEnumerable<FolderContentItem>> GetFolderContentAsync(long folderId, CancellationToken token = default);
		Task<FolderMetaData> GetProjectRootFolderAsync(long projectId, CancellationToken token = default);
		/// <summary>
		/// Returns a bare Task, so callers get no result back from the call; the same holds for
		/// GetChildrenMetaDataAsync below.
		/// </summary>
		Task GetTreeAsync(ProjectIdentifier projectIdentifier, CancellationToken token = default);
		Task GetChildrenMetaDataAsync(ProjectIdentifier projectIdentifier, long folderId, CancellationToken token = default);
		Task<FolderMetaData> GetFolderAsync(long folderId, CancellationToken token = default);
		Task<FolderMetaData> CreateFolderAsync(ProjectIdentifier projectIdentifier, string folderName, long parentId, Guid parentClientId, FolderType folderType, CancellationToken token = default);
		Task<FolderMetaData> EditFolderAsync(ProjectIdentifier projectIdentifier, FolderContentItem folderForEdit, string folderName, FolderType folderType, CancellationToken token = default);
		Task CreateLocalFolderContentItem(FolderContentItem folderContentItem, CancellationToken token = default);
	}
}
