/*
 * Reads status codes from the local database, either one by id or all codes of an enterprise with
 * an optional category filter. The overrides give the base repository an Id-only lookup.
 */
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class StatusCodeRepository : BaseRepository<StatusCode, long>, IStatusCodeRepository
    {
        /// <summary>
        /// Gets the StatusCode for the passed in StatusCodeId
        /// </summary>
        public async Task<StatusCode> GetStatusCodeById(long? statusCodeId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM StatusCode
                      WHERE Id == ?";

            var models = await Query<StatusCode>(sql, token, statusCodeId).ConfigureAwait(false);
            // Null when no code has this id.
            return models.FirstOrDefault();
        }

        public async Task<List<StatusCode>> GetStatusCodesByEnterpriseId(long enterpriseId, CancellationToken token, string category = null)
        {
            var sql = @"SELECT *
                      FROM StatusCode
                      WHERE EnterpriseId == ?";
            // With a category set, rows with that category and rows with no category both match;
            // for example category "A" returns codes tagged "A" plus uncategorized ones. A null or
            // empty category skips the filter and returns every code of the enterprise.
            if (!string.IsNullOrEmpty(category))
            {
                sql += " AND (CategoryCode == ? OR CategoryCode IS NULL)";
            }

            var models = await Query<StatusCode>(sql, token, enterpriseId, category).ConfigureAwait(false);
            return models;
        }

        protected override Expression<System.Func<StatusCode, bool>> FindQuery(StatusCode item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<System.Func<StatusCode, bool>> FindQueryById(long id)
        {
            return sc => sc.Id == id;
        }
    }
}
