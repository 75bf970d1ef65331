/*
 * Reads PCO cost type lookup rows from local SQLite for one project and phase, keyed by a nullable
 * Guid Id.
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
    public class PCOLookupCostTypeRepository : BaseRepository<PCOLookupCostType, Guid?>, IPCOLookupCostTypeRepository
    {
        /// <summary>
        /// The three placeholders are bound in order to EnterpriseId, ProjectId and phaseCode. The
        /// phase code is matched against the Code column, and an empty list replaces a null result.
        /// </summary>
        public async Task<List<PCOLookupCostType>> ReadByPhaseCode(ProjectIdentifier projectIdentifier, string phaseCode, CancellationToken token = default(CancellationToken))
        {
            var sql = @"SELECT *
                         FROM PCOLookupCostType
                         WHERE EnterpriseId = ? AND ProjectId = ? AND Code = ?";

            var results = await Query<PCOLookupCostType>(sql, token, projectIdentifier.EnterpriseId, projectIdentifier.ProjectId, phaseCode).ConfigureAwait(false);

            return results ?? new List<PCOLookupCostType>();
        }

        protected override Expression<Func<PCOLookupCostType, bool>> FindQuery(PCOLookupCostType item)
        {
            return FindQueryById(item.Id);
        }

        /// <summary>
        /// FindQuery delegates here with item.Id, which keeps both lookup paths on the Id column.
        /// </summary>
        protected override Expression<Func<PCOLookupCostType, bool>> FindQueryById(Guid? id)
        {
            return item => item.Id == id;
        }
    }
}
