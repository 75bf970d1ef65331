/*
 * Declares reads of custom resource strings, filtered by enterprise id, resource key and type, and
 * of enterprise module names as a dictionary keyed by int.
 */
using Field.Models;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface ICustomResourceStringRepository : IRepository<CustomResourceString>
    {
        Task<List<CustomResourceString>> ReadCustomResourcesByKey(int enterpriseId, string resourceKey, string resourceType, CancellationToken token);
        Task<Dictionary<int, EnterpriseModuleNames>> ReadCustomModuleNames(CancellationToken token);
    }
}
