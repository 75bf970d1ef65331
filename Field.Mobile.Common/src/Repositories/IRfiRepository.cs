/*
 * Declares storage for RFIs, keyed either by client Guid or by ProjectItemIdentifier. Beyond the
 * base repository it covers the sync queue: records pending send, with send errors or pending
 * delete. It also covers server updates and marking a failure by client Guid. Project list
 * queries, counts and membership checks all share the paginated RfiListFilter parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Models.PullQueryParams;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
namespace Field.Mobile.Common.Repositories
{
    public interface IRfiRepository : IRepository<Rfi>
    {
        Task<Rfi> DeleteByClientId(Guid clientId, CancellationToken token);
        Task UpsertByClientId(Rfi rfi, CancellationToken token);
        Task UpdateFromServer(Rfi rfi, CancellationToken token);

        /// <summary>
        /// The token defaults here, unlike most other members.
        /// </summary>
        Task<Rfi> ReadExpandedRfi(ProjectItemIdentifier rfiIdentifier, CancellationToken token = default);

        Task<List<Rfi>> GetAllRecordsPendingSend(CancellationToken token);
        Task<List<Rfi>> GetRfiPendingSend(long rfiId, CancellationToken token);

        Task<List<Rfi>> GetAllRecordsWithSendError(CancellationToken token);

        Task<List<Rfi>> GetAllRecordsPendingDelete(CancellationToken token);

        /// <summary>
        /// The number check takes a project id and the RFI's client Guid alongside the number.
        /// </summary>
        Task<bool> CheckIfRfiNumberExists(string rfiNumber, int projectId, Guid clientId,
            CancellationToken token);
        /// <summary>
        /// Keyed by ProjectItemIdentifier and returns an int.
        /// </summary>
        Task<int> ReadActionAuthorizationForRfi(ProjectItemIdentifier rfiId, CancellationToken token);

        Task<List<Rfi>> ReadAllRfisForProject(int projectId, CancellationToken token);

        /// <summary>
        /// Only this list query takes includeDeleted, which defaults to false.
        /// </summary>
        Task<List<Rfi>> ReadAllRfisForProjectWithFilters(int projectId,
            PaginatedPullQueryParams<RfiListFilter> rfiPaginatedPullQueryParams,
            CancellationToken token, bool includeDeleted = false);

        Task<int> ReadCountOfAllRfisForProjectWithFilters(int projectId,
            PaginatedPullQueryParams<RfiListFilter> rfiPaginatedPullQueryParams,
            CancellationToken token);

        /// <summary>
        /// Takes the same filter type as the list and count queries, together with one client Guid.
        /// </summary>
        Task<bool> IsRfiInFilteredProjectList(int projectId, Guid clientId,
            PaginatedPullQueryParams<RfiListFilter> rfiPaginatedPullQueryParams,
            CancellationToken token);

        Task UpdateFailedToSend(Guid rfiClientId, CancellationToken token);
    }
}
