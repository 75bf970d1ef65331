/*
 * Repository contract for PCOLookupAddOn records that adds a project-scoped read to the inherited
 * IRepository operations.
 */
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.Common.Repositories
{
    public interface IPCOLookupAddOnRepository : IRepository<PCOLookupAddOn>
    {
        /// <summary>
        /// The token defaults to none, so callers may omit cancellation.
        /// </summary>
        Task<List<PCOLookupAddOn>> ReadByProject(ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken));
    }
}
