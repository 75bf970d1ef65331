/*
 * Declares organization data access with one asynchronous read listing the organizations for an
 * int project id.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IOrganizationRepository : IRepository<Organization>
	{
		Task<List<Organization>> ReadAllOrganizationsForProject(
			int projectId,
			CancellationToken token);
	}
}
