/*
 * Repository contract for PCOLookupSubcontractItem records that extends IRepository with one
 * filtered read.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
    public interface IPCOLookupSubcontractItemRepository : IRepository<PCOLookupSubcontractItem>
    {
        /// <summary>
        /// The read is keyed by project, subcontract id and phase cost type id together, all three
        /// required, and only the token is optional.
        /// </summary>
        Task<List<PCOLookupSubcontractItem>> ReadBySubcontractId(ProjectIdentifier projectIdentifier, System.Guid subcontractId, System.Guid phaseCostTypeId, CancellationToken token = default(CancellationToken));
    }
}
