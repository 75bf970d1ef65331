/*
 * Declares document type data access: listing an enterprise's types, optionally narrowed by a
 * category string that defaults to null, and reading one type by a nullable id.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IDocumentTypeRepository : IRepository<DocumentType>
	{
		Task<List<DocumentType>> GetDocumentTypesForEnterprise(long enterpriseId, CancellationToken token, string category = null);
		Task<DocumentType> GetDocumentTypeSelected(long? documentTypeId, CancellationToken token);
	}
}
