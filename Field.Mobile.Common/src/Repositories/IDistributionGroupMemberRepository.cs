/*
 * Declares data access for distribution group members, adding to the generic repository one
 * asynchronous lookup of the members of a distribution group, identified by its Guid.
 */
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IDistributionGroupMemberRepository : IRepository<DistributionGroupMember>
	{
		Task<List<DistributionGroupMember>> GetDistributionGroupMembers(Guid distributionGroupId, CancellationToken token);
	}
}
