/*
 * Declares storage for submittals beyond the base repository. It covers sync-queue reads for
 * pending send, pending delete and send errors, marking a failure by client Guid, and applying
 * server updates. It also offers reads by package client Guid, by number and document type, and
 * expanded reads by ProjectItemIdentifier. Project list queries take a latest-revision flag and
 * share the paginated SubmittalListFilter parameters with the count and membership checks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Models.PullQueryParams;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using SQLite;
namespace Field.Mobile.Common.Repositories
{
    public interface ISubmittalRepository : IRepository<Submittal>
    {
        Task<List<Submittal>> GetAllRecordsPendingSend(CancellationToken token);
        Task<List<Submittal>> GetAllRecordsPendingDelete(CancellationToken token);
        Task<List<Submittal>> GetAllRecordsWithSendError(CancellationToken token);
        /// <summary>
        /// Selects submittals by the client Guid of their package.
        /// </summary>
        Task<List<Submittal>> GetAllRecordsWithPackageClientId(Guid packageClientId, CancellationToken token);
        Task<Submittal> ReadExpandedSubmittal(ProjectItemIdentifier submittalIdentifier, CancellationToken token = default);
        /// <summary>
        /// The document type id is nullable int.
        /// </summary>
        Task<List<Submittal>> ReadSubmittalsByNumberAndDocType(string number, int? documentTypeId, CancellationToken token);
        /// <summary>
        /// latestRevOnly is required here, with no default.
        /// </summary>
        Task<List<Submittal>> ReadAllSubmittalsForProject(int projectId, bool latestRevOnly, CancellationToken token);
        /// <summary>
        /// Only this list query takes includeDeleted, which defaults to false.
        /// </summary>
        Task<List<Submittal>> ReadFilteredSubmittalsForProject(int projectId,
            bool latestRevOnly, PaginatedPullQueryParams<SubmittalListFilter> filter,
            CancellationToken token, bool includeDeleted = false);
        Task<int> ReadCountOfAllSubmittalsForProjectWithFilters(int projectId,
            PaginatedPullQueryParams<SubmittalListFilter> submittalsPaginatedPullQueryParams,
            CancellationToken token);
        Task<bool> IsSubmittalInFilteredProjectList(int projectId, Guid clientId,
            PaginatedPullQueryParams<SubmittalListFilter> submittalPaginatedPullQueryParams,
            CancellationToken token);
        /// <summary>
        /// Keyed by a long submittal id and returns a long, where the RFI counterpart returns an
        /// int.
        /// </summary>
        Task<long> ReadActionAuthorizationForSubmittal(long submittalId, CancellationToken token);

        Task UpdateFailedToSend(Guid submittalClientId, CancellationToken token);

        Task UpdateFromServer(Submittal submittal, CancellationToken token);
    }
}
