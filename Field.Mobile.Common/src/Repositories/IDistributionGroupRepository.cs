/*
 * Declares data access for distribution groups: listing a project's groups by its int id, and
 * reading either one group or a list by a group's Guid.
 */
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IDistributionGroupRepository : IRepository<DistributionGroup>
	{
		Task<List<DistributionGroup>> GetDistributionGroupsByProjectId(
			int projectId, 
			CancellationToken token);
		/// <summary>
		/// Returns DistributionGroup objects, not DistributionGroupMember records, for one group
		/// Guid.
		/// </summary>
		Task<List<DistributionGroup>> GetDistributionGroupMembersByDistributionGroupId(
			Guid distributionGroupId,
			CancellationToken token);
		Task<DistributionGroup> GetDistributionGroup(
			Guid distributionGroupId, 
			CancellationToken token);
	}
}
