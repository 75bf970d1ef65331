/*
 * Declares a single project-scoped role check that returns a bool and takes an optional token.
 */
using Field.Mobile.Common.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IContactRoleService
	{
		Task<bool> CheckIfUserHasAddContactRole(int projectId, CancellationToken token = default);
	}
}
