/*
 * Declares document data access keyed both by long ids and by client Guids. It covers reads by
 * parent, listings of unsent and failed-to-send documents, an upsert by client id, and updates
 * that apply a server copy or mark a document as failed.
 */
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IDocumentRepository : IRepository<Document>
	{
		Task<List<Document>> GetDocumentsByParentId(long parentId, CancellationToken token);

		Task<List<Document>> GetDocumentsByParentClientId(System.Guid clientId, CancellationToken token);

		Task<List<Document>> GetUnsentDocumentsByFolder(long folderId, CancellationToken token);

		Task<List<Document>> GetUnsentDocumentsByParentClientId(System.Guid clientId, CancellationToken token);

		/// <summary>
		/// The upsert is keyed on the document's client Guid rather than its long id.
		/// </summary>
		Task UpsertByClientId(Document doc, CancellationToken token);
		
		Task<List<Document>> GetAllUnsent(CancellationToken token);

		Task<List<Document>> GetAllFailedToSend(CancellationToken token);

		Task UpdateFromServer(Document document, CancellationToken token);

		/// <summary>
		/// Takes only the client Guid, so marking a failure needs no full Document instance.
		/// </summary>
		Task UpdateFailedToSend(System.Guid documentClientId, CancellationToken token);

		Task<Document> GetDocumentByClientId(Guid clientId, CancellationToken token);

		Task<Document> GetDocumentById(long id, CancellationToken token);
	}
}
