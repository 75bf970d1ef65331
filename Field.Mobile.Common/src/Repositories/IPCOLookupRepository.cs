/*
 * Repository contract for PCOLookup records, readable either across an enterprise or for a single
 * project, with each read filtered by a ChangeLookupTypes value.
 */
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;
using Field.Models.Enums;

namespace Field.Mobile.Common.Repositories
{
    public interface IPCOLookupRepository : IRepository<PCOLookup>
    {
        /// <summary>
        /// This enterprise-level read is keyed by an integer enterprise id rather than a
        /// ProjectIdentifier.
        /// </summary>
        Task<List<PCOLookup>> GetLookupsForEnterprise(int enterpriseId, ChangeLookupTypes type, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// This is the project-level counterpart to GetLookupsForEnterprise and takes the same
        /// lookup type filter.
        /// </summary>
        Task<List<PCOLookup>> GetLookupsForProject(ProjectIdentifier projectIdentifier, ChangeLookupTypes type, CancellationToken token = default(CancellationToken));
    }
}
