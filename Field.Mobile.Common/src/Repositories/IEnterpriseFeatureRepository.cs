/*
 * Declares enterprise feature data access: replacing or reading features for an int enterprise id,
 * and merging a list of EnterpriseFeatureDto objects through a call that takes no enterprise id.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IEnterpriseFeatureRepository : IRepository<EnterpriseFeature>
	{
		Task UpdateAllForEnterpriseId(int enterpriseId, List<EnterpriseFeature> featureFlags, CancellationToken token);
		Task<List<EnterpriseFeature>> ReadAllByEnterpriseId(int enterpriseId, CancellationToken token);
		Task MergeFeaturesDto(List<EnterpriseFeatureDto> list, CancellationToken token);
	}
}
