using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Models.Enums;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// Stores distribution groups, each identified by DistributionGroupId for both find paths.
    /// </summary>
    public class DistributionGroupRepository : BaseRepository<DistributionGroup, Guid>, IDistributionGroupRepository
    {
        /// <summary>
        /// Gets a distribution group by Id number.
        /// </summary>
        /// <param name="distributionGroupId">ID of the distribution group.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>Distribution group.</returns>
        public async Task<DistributionGroup> GetDistributionGroup(Guid distributionGroupId, CancellationToken token)
        {
            var sql = $@"SELECT d.*
                      FROM DistributionGroup d
                      WHERE d.DistributionGroupId == ?";

            var result = await Query<DistributionGroup>(sql, token, distributionGroupId).ConfigureAwait(false);
            // Null when no group has that id.
            return result?.FirstOrDefault();
        }

        /// <summary>
        /// Gets a list of distribution groups that are members of the distribution group given
        /// </summary>
        /// <param name="distributionGroupId">the id for the distribution group</param>
        /// <param name="token">Cancellation token</param>
        /// <returns>List of distribution groups.</returns>
        public async Task<List<DistributionGroup>> GetDistributionGroupMembersByDistributionGroupId(Guid distributionGroupId, CancellationToken token)
        {
            // Groups can contain other groups. This returns only members whose Type is
            // DistributionGroup, joined back by MemberId to the child group rows. The enum is
            // inlined as an integer literal while the parent id stays a bound parameter.
            var sql = $@"SELECT d.*
                      FROM {"DistributionGroup"} d
                      INNER JOIN {"DistributionGroupMember"} m on m.MemberId == d.DistributionGroupId
                      WHERE m.Type == {(int)AssignmentType.DistributionGroup} AND m.DistributionGroupId == ?";

            var result = await Query<DistributionGroup>(sql, token, distributionGroupId).ConfigureAwait(false);
            return result ?? new List<DistributionGroup>();
        }

        /// <summary>
        /// Gets a list of distribution groups by the project's id.
        /// </summary>
        /// <param name="projectId">ID of the project.</param>
        /// <param name="token">Cancellation token.</param>
        /// <returns>List of distribution groups</returns>
        public async Task<List<DistributionGroup>> GetDistributionGroupsByProjectId(int projectId, CancellationToken token)
        {
            var sql = $@"SELECT d.* 
                      FROM DistributionGroup d
                      WHERE d.ProjectId == ?";

            var result = await Query<DistributionGroup>(sql, token, projectId).ConfigureAwait(false);
            return result ?? new List<DistributionGroup>();
        }

        protected override Expression<Func<DistributionGroup, bool>> FindQuery(DistributionGroup item)
        {
            // Both find paths use DistributionGroupId, so saving a group with an existing id
            // replaces that row rather than adding a duplicate.
            return FindQueryById(item.DistributionGroupId);
        }

        protected override Expression<Func<DistributionGroup, bool>> FindQueryById(Guid id)
        {
            return distributionGroup => distributionGroup.DistributionGroupId == id;
        }
    }
}
