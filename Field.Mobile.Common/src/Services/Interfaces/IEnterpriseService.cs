/*
 * Declares lookups for Enterprise records by id or in full, EnterpriseFeature lists per enterprise
 * id, and Organization records by id or in full, all with optional tokens.
 */
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IEnterpriseService
	{
		Task<Enterprise> GetEnterpriseById(int enterpriseId, CancellationToken token = default);
		Task<List<Enterprise>> GetAllEnterprises(CancellationToken token = default);
		Task<List<EnterpriseFeature>> AvailableFeatures(int enterpriseId, CancellationToken token = default);
		Task<List<Organization>> GetAllOrganizations(CancellationToken token = default);
		Task<Organization> GetOrganizationById(int id, CancellationToken token = default);
	}
}
