/*
 * Extends IServiceBase with two DistributionGroup queries, all groups for a project id and one
 * group's name by its Guid, each with an optional token.
 */
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IDistributionGroupService : IServiceBase
	{
		Task<List<DistributionGroup>> GetDistributionGroupsByProjectId(int projectId, CancellationToken token = default);
		Task<string> GetDistributionGroupName(Guid distributionGroupId, CancellationToken token = default);
	}
}
