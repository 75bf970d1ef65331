/*
 * Reads PCO phase lookup rows for one project from local SQLite. Unlike the other lookup
 * repositories in this folder, it uses a string Id as its key.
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
    public class PCOLookupPhaseRepository : BaseRepository<PCOLookupPhase, string>, IPCOLookupPhaseRepository
    {
        /// <summary>
        /// Binds EnterpriseId, then ProjectId, to the placeholders, and a row must match both. An
        /// empty list replaces a null query result.
        /// </summary>
        public async Task<List<PCOLookupPhase>> ReadByProject(ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken))
        {
            var sql = @"SELECT *
                         FROM PCOLookupPhase
                         WHERE EnterpriseId = ? AND ProjectId = ?";

            var results = await Query<PCOLookupPhase>(sql, token, projectIdentifier.EnterpriseId, projectIdentifier.ProjectId).ConfigureAwait(false);

            return results ?? new List<PCOLookupPhase>();
        }

        protected override Expression<Func<PCOLookupPhase, bool>> FindQuery(PCOLookupPhase item)
        {
            return FindQueryById(item.Id);
        }

        /// <summary>
        /// FindQuery passes item.Id here, so a phase is found only by an exact match on its string
        /// Id.
        /// </summary>
        protected override Expression<Func<PCOLookupPhase, bool>> FindQueryById(string id)
        {
            return item => item.Id == id;
        }
    }
}
