/*
 * Reads purchase order line lookups from local SQLite for one project, narrowed to a single
 * purchase order and phase cost type. Rows are keyed by a nullable Guid Id.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using Field.Mobile.Common.Sync;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories.PCOs
{
    public class PCOLookupPurchaseOrderItemRepository : BaseRepository<PCOLookupPurchaseOrderItem, Guid?>, IPCOLookupPurchaseOrderItemRepository
    {
        /// <summary>
        /// All four conditions are joined with AND and bound in order: EnterpriseId, ProjectId,
        /// purchaseOrderId, phaseCostTypeId. A row that fails any one of them is left out, and an
        /// empty list replaces a null result.
        /// </summary>
        public async Task<List<PCOLookupPurchaseOrderItem>> ReadByPurchaseOrderId(ProjectIdentifier projectIdentifier, Guid purchaseOrderId, Guid phaseCostTypeId, CancellationToken token = default(CancellationToken))
        {
            var sql = @"SELECT *
                         FROM PCOLookupPurchaseOrderItem
                         WHERE EnterpriseId = ? AND
                            ProjectId = ? AND
                            PurchaseOrderId = ? AND
                            PhaseCostTypeId = ?";

            var results = await Query<PCOLookupPurchaseOrderItem>(sql, token, projectIdentifier.EnterpriseId, projectIdentifier.ProjectId, purchaseOrderId, phaseCostTypeId).ConfigureAwait(false);

            return results ?? new List<PCOLookupPurchaseOrderItem>();
        }

        protected override Expression<Func<PCOLookupPurchaseOrderItem, bool>> FindQuery(PCOLookupPurchaseOrderItem item)
        {
            return FindQueryById(item.Id);
        }

        /// <summary>
        /// FindQuery delegates here with item.Id, so lookups by item and by key both match on the
        /// nullable Id.
        /// </summary>
        protected override Expression<Func<PCOLookupPurchaseOrderItem, bool>> FindQueryById(Guid? id)
        {
            return item => item.Id == id;
        }
    }
}
