/*
 * Declares data access for document versions. They can be found by blob id, version id, owning
 * document id, client Guid or the owning document's client Guid. It also lists unsent and
 * failed-to-send versions and has two update calls, one taking a full version and one taking only
 * a client Guid.
 */
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IDocumentVersionRepository : IRepository<DocumentVersion>
	{
		Task<DocumentVersion> FindByBlobId(long blobId, CancellationToken token);

		Task<DocumentVersion> ReadById(long versionId, CancellationToken token);

		/// <summary>
		/// Takes the owning document's long id, while ReadById takes the version's own id.
		/// </summary>
		Task<List<DocumentVersion>> ReadAllForDocument(long documentId, CancellationToken token);

		Task UpsertByClientId(DocumentVersion version, CancellationToken token);

		Task<DocumentVersion> ReadByClientId(Guid clientId, CancellationToken token);

		Task<List<DocumentVersion>> GetAllUnsent(CancellationToken token);
		Task<List<DocumentVersion>> GetAllFailedToSend(CancellationToken token);
		Task<List<DocumentVersion>> GetAllByDocumentClientId(Guid documentClientId, CancellationToken token);
		Task UpdateFromServer(DocumentVersion version, CancellationToken token);
		Task UpdateFailedToSend(Guid documentVersionClientId, CancellationToken token);
	}
}
