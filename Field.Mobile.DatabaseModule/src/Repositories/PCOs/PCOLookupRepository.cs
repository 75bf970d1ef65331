/*
 * Reads generic PCO lookup rows of a given ChangeLookupTypes kind from local SQLite, either across
 * an enterprise or for one project. Rows are keyed by a nullable Guid Id, and both queries return
 * an empty list instead of null.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using Field.Models.Enums;
using Field.Mobile.Common.Sync;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories.PCOs
{
    public class PCOLookupRepository : BaseRepository<PCOLookup, Guid?>, IPCOLookupRepository
    {
        /// <summary>
        /// Filters only on EnterpriseId and Type, so rows of that type are returned for every
        /// ProjectId in the enterprise, including rows tied to specific projects. The enum is bound
        /// as the Type parameter, so its stored form must match how the column is written.
        /// </summary>
        public async Task<List<PCOLookup>> GetLookupsForEnterprise(int enterpriseId, ChangeLookupTypes type, CancellationToken token = default(CancellationToken))
        {
            var sql = @"SELECT *
                         FROM PCOLookup
                         WHERE EnterpriseId = ? AND Type = ?";

            var results = await Query<PCOLookup>(sql, token, enterpriseId, type).ConfigureAwait(false);

            return results ?? new List<PCOLookup>();
        }

        /// <summary>
        /// Adds ProjectId to the filter. The placeholders bind in order to EnterpriseId, ProjectId
        /// and type.
        /// </summary>
        public async Task<List<PCOLookup>> GetLookupsForProject(ProjectIdentifier projectIdentifier, ChangeLookupTypes type, CancellationToken token = default(CancellationToken))
        {
            var sql = @"SELECT *
                         FROM PCOLookup
                         WHERE EnterpriseId = ? AND ProjectId = ? AND Type = ?";

            var results = await Query<PCOLookup>(sql, token, projectIdentifier.EnterpriseId, projectIdentifier.ProjectId, type).ConfigureAwait(false);

            return results ?? new List<PCOLookup>();
        }

        protected override Expression<Func<PCOLookup, bool>> FindQuery(PCOLookup item)
        {
            return FindQueryById(item.Id);
        }

        /// <summary>
        /// FindQuery delegates here with item.Id.
        /// </summary>
        protected override Expression<Func<PCOLookup, bool>> FindQueryById(Guid? id)
        {
            return item => item.Id == id;
        }
    }
}
