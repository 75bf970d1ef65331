/*
 * Reads add-on lookup rows for one project from local SQLite and identifies each row by its
 * nullable Guid Id. ReadByProject binds the identifier's EnterpriseId and ProjectId to the two
 * placeholders in that order. It returns an empty list instead of null.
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
    public class PCOLookupAddOnRepository : BaseRepository<PCOLookupAddOn, Guid?>, IPCOLookupAddOnRepository
    {
        public async Task<List<PCOLookupAddOn>> ReadByProject(ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken))
        {
            var sql = @"SELECT *
                         FROM PcoLookupAddOn
                         WHERE EnterpriseId = ? AND ProjectId = ?";

            var results = await Query<PCOLookupAddOn>(sql, token, projectIdentifier.EnterpriseId, projectIdentifier.ProjectId).ConfigureAwait(false);

            return results ?? new List<PCOLookupAddOn>();
        }

        protected override Expression<Func<PCOLookupAddOn, bool>> FindQuery(PCOLookupAddOn item)
        {
            return FindQueryById(item.Id);
        }

        /// <summary>
        /// FindQuery passes item.Id here, so lookups by item and by key compare the same nullable
        /// Id column.
        /// </summary>
        protected override Expression<Func<PCOLookupAddOn, bool>> FindQueryById(Guid? id)
        {
            return item => item.Id == id;
        }
    }
}
