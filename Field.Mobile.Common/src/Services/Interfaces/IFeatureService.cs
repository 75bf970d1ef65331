/*
 * Declares enterprise feature queries: the available EnterpriseFeature list, a bool check for one
 * feature key, and a toggle that returns a bool.
 */
using Field.Mobile.Common.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IFeatureService
    {
        /// <summary>
        /// Uses the fully qualified Field.Models.EnterpriseFeature because Field.Models is not
        /// imported here.
        /// </summary>
        Task<List<Field.Models.EnterpriseFeature>> GetAvailableFeature(int enterpriseId, CancellationToken token = default(CancellationToken));

        Task<bool> IsFeatureEnabled(int enterpriseId, string featureKey, CancellationToken token = default(CancellationToken));

        Task<bool> ToggleFeatureFlag(int enterpriseId, string featureKey, CancellationToken token = default(CancellationToken));
    }
}
