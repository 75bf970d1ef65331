/*
 * Declares one cancellable operation that pulls a filtered, paged set of one project's submittals
 * and returns an integer result.
 */
using Field.Models;
using Field.Models.PullQueryParams;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.SubmittalModule.Services
{
    public interface ISubmittalPaginationService
    {
        Task<int> PullPaginatedSubmittals(ProjectIdentifier projectIdentifier, CancellationToken token, PaginatedPullQueryParams<SubmittalListFilter> searchParams);
    }
}
