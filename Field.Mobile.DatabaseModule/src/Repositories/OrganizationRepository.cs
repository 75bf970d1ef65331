/*
 * Reads organizations from the local database, keyed by their integer Id.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class OrganizationRepository : BaseRepository<Organization, int>, IOrganizationRepository
    {
        /// <summary>
        /// Returns each organization with at least one contact on the project; DISTINCT keeps one
        /// row per organization when several contacts share it. The WHERE on p.ProjectId drops rows
        /// where the LEFT JOIN found no ProjectContact, so it behaves as an inner join.
        /// </summary>
        public async Task<List<Organization>> ReadAllOrganizationsForProject(int projectId, CancellationToken token)
        {
            string sql = $@"SELECT DISTINCT o.*
                      FROM Organization o
                      INNER JOIN Contact c ON c.OrganizationId == o.Id
                      LEFT JOIN ProjectContact p ON p.GlobalUserId == c.GlobalUserId
                      WHERE p.ProjectId == ?";

            var results = await Query<Organization>(sql, token, new object[] { projectId })
                                     .ConfigureAwait(false);

            return results;
        }

        protected override Expression<Func<Organization, bool>> FindQuery(Organization item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<Organization, bool>> FindQueryById(int id)
        {
            return a => a.Id == id;
        }
    }
}
