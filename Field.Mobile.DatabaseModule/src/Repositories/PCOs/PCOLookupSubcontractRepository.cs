/*
 * Reads subcontract lookup rows for one vendor in one project from local SQLite, keyed by a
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
    public class PCOLookupSubcontractRepository : BaseRepository<PCOLookupSubcontract, Guid?>, IPCOLookupSubcontractRepository
    {
        /// <summary>
        /// Binds EnterpriseId, ProjectId and vendorId in that order, and a row must match all
        /// three. An empty list stands in for a null result.
        /// </summary>
        public async Task<List<PCOLookupSubcontract>> ReadByVendorId(ProjectIdentifier projectIdentifier, Guid vendorId, CancellationToken token = default(CancellationToken))
        {
            var sql = @"SELECT *
                         FROM PCOLookupSubcontract
                         WHERE EnterpriseId = ? AND ProjectId = ? AND VendorId = ?";

            var results = await Query<PCOLookupSubcontract>(sql, token, projectIdentifier.EnterpriseId, projectIdentifier.ProjectId, vendorId).ConfigureAwait(false);

            return results ?? new List<PCOLookupSubcontract>();
        }

        protected override Expression<Func<PCOLookupSubcontract, bool>> FindQuery(PCOLookupSubcontract item)
        {
            return FindQueryById(item.Id);
        }

        /// <summary>
        /// FindQuery passes item.Id here, so lookups by item and by key compare the same Id column.
        /// </summary>
        protected override Expression<Func<PCOLookupSubcontract, bool>> FindQueryById(Guid? id)
        {
            return item => item.Id == id;
        }
    }
}
