/*
 * Declares folder metadata data access. It reads a project's root folder or full folder structure,
 * checks for or counts records pending push, and lists records pending send, pending delete or
 * with send errors. It also reads by client Guid or parent client Guid and deletes by folder or
 * project id.
 */
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IFolderMetaDataRepository : IRepository<FolderMetaData>
	{
		Task<FolderMetaData> ReadRootFolderByProjectId(long projectId, CancellationToken token = default);

		Task<List<FolderMetaData>> GetFolderStructureByProjectAsync(
			long projectId,
			CancellationToken token = default);

		/// <summary>
		/// The pending-push query comes in two forms: this one returns a bool and the next an int
		/// count.
		/// </summary>
		Task<bool> HasRecordsPendingPush(CancellationToken token);
		Task<int> CountRecordsPendingPush(CancellationToken token);

		Task<List<FolderMetaData>> GetRecordsPendingSendAsync(CancellationToken token);
		Task<List<FolderMetaData>> GetRecordsWithSendErrorAsync(CancellationToken token);
		Task<List<FolderMetaData>> GetRecordsPendingDeleteAsync(CancellationToken token);

		Task<FolderMetaData> GetFolderMetaDataByClientId(Guid clientId, CancellationToken token);

		Task<List<FolderMetaData>> GetFolderMetaDataByParentClientId(Guid clientId, CancellationToken token);

		Task<int> DeleteById(
			long folderId, 
			CancellationToken token = default);

		Task<int> DeleteByProjectId(
			long projectId, 
			CancellationToken token = default);

		/// <summary>
		/// Unlike ReadRootFolderByProjectId, this takes a folder id.
		/// </summary>
		Task<FolderMetaData> ReadRootFolderById(
			long folderId, 
			CancellationToken token = default);
	}
}
