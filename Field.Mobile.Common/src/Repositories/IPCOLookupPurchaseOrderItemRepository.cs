/*
 * Repository contract for PCOLookupPurchaseOrderItem records that extends IRepository with one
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
    public interface IPCOLookupPurchaseOrderItemRepository : IRepository<PCOLookupPurchaseOrderItem>
    {
        /// <summary>
        /// The read is keyed by project, purchase order id and phase cost type id together, all
        /// three required, and only the token is optional.
        /// </summary>
        Task<List<PCOLookupPurchaseOrderItem>> ReadByPurchaseOrderId(ProjectIdentifier projectIdentifier, System.Guid purchaseOrderId, System.Guid phaseCostTypeId, CancellationToken token = default(CancellationToken));
    }
}
