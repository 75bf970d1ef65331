/*
 * Declares one paged pull for a project that takes page, page size and search text and returns an
 * int, and its token is required.
 */
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Field.Strings;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IProjectPaginationService
	{
		Task<int> PullPaginatedProjects(ProjectIdentifier projectIdentifier, CancellationToken token, int page, int pageSize, string searchText);
	}
}
