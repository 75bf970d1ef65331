/*
 * Reads and matches distribution group members in the local database through the shared base
 * repository. Members of one group come from a raw SQL query with the group id bound as its
 * parameter, and the two overrides tell the base class how to find an existing row.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class DistributionGroupMemberRepository : BaseRepository<DistributionGroupMember, Guid>, IDistributionGroupMemberRepository
    {
        /// <summary>
        /// Gets the distribution group members for the id given
        /// </summary>
        /// <param name="distributionGroupId">the id for the distribution group</param>
        /// <param name="token">Cancellation token</param>
        /// <returns>List of distribution group members.</returns>
        public async Task<List<DistributionGroupMember>> GetDistributionGroupMembers(Guid distributionGroupId, CancellationToken token)
        {
            var sql = $@"SELECT *
                      FROM DistributionGroupMember
                      WHERE DistributionGroupId == ?";

            var result = await Query<DistributionGroupMember>(sql, token, distributionGroupId).ConfigureAwait(false);
            // A null query result becomes an empty list, so callers can iterate without a null
            // check.
            return result ?? new List<DistributionGroupMember>();
        }

        protected override Expression<Func<DistributionGroupMember, bool>> FindQuery(DistributionGroupMember item)
        {
            // A row is matched by its MemberId and DistributionGroupId together, so one member in
            // two groups is two separate rows.
            return DistributionGroupMember => DistributionGroupMember.MemberId == item.MemberId &&
                                              DistributionGroupMember.DistributionGroupId == item.DistributionGroupId;
        }

        protected override Expression<Func<DistributionGroupMember, bool>> FindQueryById(Guid id)
        {
            // Lookup by id uses the row's ClientId Guid, unlike FindQuery above.
            return DistributionGroupMember => DistributionGroupMember.ClientId == id;
        }
    }
}
