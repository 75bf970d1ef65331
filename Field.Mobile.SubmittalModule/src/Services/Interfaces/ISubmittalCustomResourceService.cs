/*
 * Declares lookups of per-enterprise label overrides for submittal states, actions and fields,
 * plus raw custom resources filtered by a resource-type string. GetStateDisplayString is
 * synchronous and takes an already fetched list, so callers load the resources first and can reuse
 * them for many states.
 */
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.SubmittalModule.Models;

namespace Field.Mobile.SubmittalModule.Services.Interfaces
{
    public interface ISubmittalCustomResourceService
    {
        Task<SubmittalCustomStateLabels> GetSubmittalCustomStateLabelsAsync(int enterpriseId, CancellationToken ct = default);
        Task<SubmittalCustomActionLabels> GetSubmittalCustomActionLabels(int enterpriseId, CancellationToken ct = default);
        Task<SubmittalCustomFieldLabels> GetSubmittalCustomFieldLabels(int enterpriseId, CancellationToken ct = default);
        /// <summary>
        /// Unlike the label lookups, this method gives the token no default, so callers must pass
        /// one.
        /// </summary>
        Task<List<CustomResourceString>> GetCustomResourcesByResourceTypeAsync(int enterpriseId, string resourceType, CancellationToken ct);
        string GetStateDisplayString(SubmittalState state, List<CustomResourceString> resources);
    }
}
