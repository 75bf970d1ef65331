/*
 * Repository contract for PCOLookupCostType records that adds one read narrowed by both project
 * and phase code.
 */
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.Common.Repositories
{
    public interface IPCOLookupCostTypeRepository : IRepository<PCOLookupCostType>
    {
        /// <summary>
        /// The phaseCode string and the project together select the results, and the token is
        /// optional.
        /// </summary>
        Task<List<PCOLookupCostType>> ReadByPhaseCode(ProjectIdentifier projectIdentifier, string phaseCode, CancellationToken token = default(CancellationToken));
    }
}
