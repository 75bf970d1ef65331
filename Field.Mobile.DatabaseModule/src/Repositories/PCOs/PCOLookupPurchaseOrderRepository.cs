/*
 * Reads purchase order lookup rows for one vendor within one project from local SQLite, keyed by a
 * nullable Guid Id.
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
    public class PCOLookupPurchaseOrderRepository : BaseRepository<PCOLookupPurchaseOrder, Guid?>, IPCOLookupPurchaseOrderRepository
    {
        /// <summary>
        /// The parameters bind in order to EnterpriseId, ProjectId and VendorId, and a row must
        /// match all three. A null query result becomes an empty list, so callers can iterate
        /// without a null check.
        /// </summary>
        public async Task<List<PCOLookupPurchaseOrder>> ReadByVendorId(ProjectIdentifier projectIdentifier, Guid vendorId, CancellationToken token = default(CancellationToken))
        {
            var sql = @"SELECT *
                         FROM PCOLookupPurchaseOrder
                         WHERE EnterpriseId = ? AND ProjectId = ? AND VendorId = ?";

            var results = await Query<PCOLookupPurchaseOrder>(sql, token, projectIdentifier.EnterpriseId, projectIdentifier.ProjectId, vendorId).ConfigureAwait(false);

            return results ?? new List<PCOLookupPurchaseOrder>();
        }

        protected override Expression<Func<PCOLookupPurchaseOrder, bool>> FindQuery(PCOLookupPurchaseOrder item)
        {
            return FindQueryById(item.Id);
        }

        /// <summary>
        /// FindQuery passes item.Id here, so lookups by item and by key use the same Id column.
        /// </summary>
        protected override Expression<Func<PCOLookupPurchaseOrder, bool>> FindQueryById(Guid? id)
        {
            return item => item.Id == id;
        }
    }
}
