/*
 * Repository contract for PCOLookupPhase records that adds one read returning the phase lookups
 * for a given project.
 */
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.Common.Repositories
{
    public interface IPCOLookupPhaseRepository : IRepository<PCOLookupPhase>
    {
        /// <summary>
        /// The cancellation token is optional and defaults to none.
        /// </summary>
        Task<List<PCOLookupPhase>> ReadByProject(ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken));
    }
}
