/*
 * Repository contract for PCOLookupPurchaseOrder records that adds a vendor-scoped read to the
 * inherited IRepository operations.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
    public interface IPCOLookupPurchaseOrderRepository : IRepository<PCOLookupPurchaseOrder>
    {
        /// <summary>
        /// The read is keyed by project and vendorId together, and the token defaults to none.
        /// </summary>
        Task<List<PCOLookupPurchaseOrder>> ReadByVendorId(ProjectIdentifier projectIdentifier, System.Guid vendorId, CancellationToken token = default(CancellationToken));
    }
}
