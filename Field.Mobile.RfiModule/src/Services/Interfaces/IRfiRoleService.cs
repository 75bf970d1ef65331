/*
 * Asynchronous yes/no permission checks that decide what the current user may do with RFIs. Each
 * returns Task<bool> and takes an optional cancellation token.
 */
using Field.Mobile.Common.Sync;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.RfiModule.Services.Interfaces
{
    /// <summary>
    /// The two create checks are scoped to a project by its int id. Every other check is scoped to
    /// one RFI through a ProjectItemIdentifier, so those cannot be asked before the RFI has an
    /// identifier.
    /// </summary>
    public interface IRfiRoleService
    {
        Task<bool> CheckIfUserHasCanRespondAsync(ProjectItemIdentifier rfiId, CancellationToken token = default);

        Task<bool> CheckIfUserHasCreateRfiRoleAsync(int projectId, CancellationToken token = default);

        Task<bool> CheckIfUserHasAnswerRfiRoleAsync(ProjectItemIdentifier rfiId, CancellationToken token = default);

        Task<bool> CheckIfUserHasForwardRfiRoleAsync(ProjectItemIdentifier rfiId, CancellationToken token = default);

        Task<bool> CheckIfUserCanAddImagesAsync(ProjectItemIdentifier rfiId, CancellationToken token = default);

        Task<bool> CheckIfUserCanDeleteImagesAsync(ProjectItemIdentifier rfiId, CancellationToken token = default);

        /// <summary>
        /// Project-level like CheckIfUserHasCreateRfiRoleAsync, and kept as a separate check from
        /// it.
        /// </summary>
        Task<bool> CheckIfUserHasMinimalRfiCreateRoleAsync(int projectId, CancellationToken token = default);

        Task<bool> CheckIfUserCanAddComments(ProjectItemIdentifier rfiId, CancellationToken token = default);

        Task<bool> CheckIfUserCanEdit(ProjectItemIdentifier rfiId, CancellationToken token = default);

        Task<bool> CheckIfUserIsAdditionalResponder(ProjectItemIdentifier rfiId, CancellationToken token = default);

        Task<bool> CheckIfUserCanAddRelatedRecord(ProjectItemIdentifier rfiId, CancellationToken token = default);

        Task<bool> CheckIfUserCanDeleteRelatedRecord(ProjectItemIdentifier rfiId, CancellationToken token = default);

        Task<bool> CheckIfUserCanDeleteRfi(ProjectItemIdentifier rfiId, CancellationToken token = default);
    }
}
