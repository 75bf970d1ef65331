/*
 * Reads subcontract line lookups from local SQLite for one project, narrowed to a single
 * subcontract and phase cost type. Rows are keyed by a nullable Guid Id.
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
    public class PCOLookupSubcontractItemRepository : BaseRepository<PCOLookupSubcontractItem, Guid?>, IPCOLookupSubcontractItemRepository
    {
        /// <summary>
        /// The four AND conditions are bound in order: EnterpriseId, ProjectId, subcontractId,
        /// phaseCostTypeId. A row must match all of them, and a null result becomes an empty list.
        /// </summary>
        public async Task<List<PCOLookupSubcontractItem>> ReadBySubcontractId(ProjectIdentifier projectIdentifier, Guid subcontractId, Guid phaseCostTypeId, CancellationToken token = default(CancellationToken))
        {
            var sql = @"SELECT *
                         FROM PCOLookupSubcontractItem
                         WHERE EnterpriseId = ? AND
                            ProjectId = ? AND
                            SubcontractId = ? AND
                            PhaseCostTypeId = ?";

            var results = await Query<PCOLookupSubcontractItem>(sql, token, projectIdentifier.EnterpriseId, projectIdentifier.ProjectId, subcontractId, phaseCostTypeId).ConfigureAwait(false);

            return results ?? new List<PCOLookupSubcontractItem>();
        }

        protected override Expression<Func<PCOLookupSubcontractItem, bool>> FindQuery(PCOLookupSubcontractItem item)
        {
            return FindQueryById(item.Id);
        }

        /// <summary>
        /// FindQuery delegates here with item.Id, so both lookup paths compare the nullable Id
        /// column.
        /// </summary>
        protected override Expression<Func<PCOLookupSubcontractItem, bool>> FindQueryById(Guid? id)
        {
            return item => item.Id == id;
        }
    }
}
