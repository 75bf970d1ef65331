/*
 * Data access and workflow operations for RFIs: reading logs, details and child collections,
 * tracking sync state and errors, and saving, sending, responding, forwarding, commenting and
 * deleting. Most members are asynchronous and take a cancellation token. The Rfi parameter is used
 * as input to each operation.
 */
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.PullQueryParams;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.RfiModule.Services.Interfaces
{
    public interface IRfiService
    {
        /// <summary>
        /// Returns one page of a project's RFIs together with the count of every entity the query
        /// matches. Paging and filters are optional (null by default), and deleted RFIs are left
        /// out unless includeDeleted is true.
        /// </summary>
        Task<PagedEntitiesAndEntireQueryCount<Rfi>> GetRfiLogAsync(
            int projectId,
            SortOption sortBy,
            bool isDescendingSort,
            CancellationToken ct,
            PaginatedPullQueryParams<RfiListFilter> rfiPaginatedPullQueryParams = null,
            bool includeDeleted = false);

        /// <summary>
        /// Uses the same paginated filter type as GetRfiLogAsync but identifies the RFI by its Guid
        /// client id. Here the filter parameter has no default.
        /// </summary>
        Task<bool> IsRfiInFilteredList(
            int projectId,
            CancellationToken ct,
            PaginatedPullQueryParams<RfiListFilter> rfiPaginatedPullQueryParams,
            Guid ClientId);

        Task<List<Rfi>> GetFilteredRfisAsync(
            int projectId,
            CancellationToken ct);

        /// <summary>
        /// Detail reads use three different keys: a ProjectItemIdentifier here and for participants
        /// and attachments, a long id for responses, comments and logs, and a Guid client id for
        /// sync errors and GetRfiByClientId. Callers must pass whichever key each member expects.
        /// </summary>
        Task<Rfi> GetExpandedRfiAsync(ProjectItemIdentifier rfiIdentifier, CancellationToken cancellationToken = default);

        Task<List<Assignment>> GetRfiParticipantAssignments(ProjectItemIdentifier rfiIdentifier, CancellationToken cancellationToken = default);

        Task<List<Response>> GetRfiResponses(long id, CancellationToken cancellationToken);

        Task<List<Attachment>> GetRfiAttachments(ProjectItemIdentifier rfiIdentifier, CancellationToken cancellationToken);

        Task<List<Comment>> GetRfiComments(long id, CancellationToken cancellationToken);

        Task<List<ActivityLog>> GetRfiActivityLogs(long id, CancellationToken cancellationToken);

        Task<List<ChangeLog>> GetRfiChangeLogs(long id, CancellationToken cancellationToken);

        Task<List<ActivityLogProperty>> GetRfiActivityLogProperties(long id, CancellationToken cancellationToken);

        Task<List<ActivityLog>> GetRfiActivityLogsWithProperties(long id, CancellationToken cancellationToken);

        Task<List<Rfi>> GetPendingRfisToSend(CancellationToken token = default);

        /// <summary>
        /// Besides the number and the project, the check also receives the RFI's client id.
        /// </summary>
        Task<bool> CheckIfRfiNumberExists(string rfiNumber, int projectId, Guid clientId, CancellationToken token = default);

        Task<bool> HasAttachmentsPendingSync(long id, CancellationToken token = default);

        /// <summary>
        /// Three deletion entry points differ in what they take and cover: this one removes by
        /// client id and includes related errors, DeleteRelatedErrors removes only the errors, and
        /// DeleteRfi takes a ProjectItemIdentifier.
        /// </summary>
        Task DeleteRfiAndRelatedErrors(Guid rfiClientId, CancellationToken token = default);

        Task DeleteRelatedErrors(Guid rfiClientId, CancellationToken token = default);

        Task DeleteRfi(ProjectItemIdentifier rfiIdentifier, CancellationToken token = default);

        Task<bool> UserHasErroredRfis(CancellationToken token = default);

        Task<List<TeamError>> GetSyncErrorsForRfi(Guid rfiClientId, CancellationToken token = default);

        Task<List<Rfi>> GetUnsentRfis(CancellationToken token = default);

        /// <summary>
        /// The only synchronous members: both ball-in-court values are worked out from the Rfi
        /// instance passed in, not loaded through a Task.
        /// </summary>
        Assignment GetBallInCourtAssignment(Rfi rfi);

        BallInCourtState GetBallInCourtState(Rfi rfi);

        /// <summary>
        /// These sync-state checks take the RFI's long id and return whether its responses,
        /// attachments or the record itself still wait to sync.
        /// </summary>
        Task<bool> HasResponsesPendingSync(long id, CancellationToken token = default);

        Task<bool> RfiPendingSync(long id, CancellationToken token = default);

        Task<List<RfiAdditionalResponder>> GetRfiAdditionalResponders(long rfiId, CancellationToken token = default);

        Task<RfiProjectSettings> GetRfiProjectSettings(int projectId, CancellationToken token = default);

        Task<Assignment> GetDefaultToAssignmentForType(long projectSettingId, long docTypeId, CancellationToken token = default);

        Task<DocumentType> GetDefaultDocumentTypeForUser(int projectId, CancellationToken token = default);

        Task<Rfi> GetRfiByClientId(Guid clientId, CancellationToken token = default);

        /// <summary>
        /// Saves the RFI with its participant list and chosen workflow state. allowAutoNavigate
        /// defaults to false.
        /// </summary>
        Task SaveRfiAsync(
            Rfi rfi,
            List<Assignment> participants,
            WorkflowState workflowState,
            bool allowAutoNavigate = false,
            CancellationToken token = default);

        Task SendDraftRfi(
            Rfi rfi,
            List<Assignment> participants,
            CancellationToken token = default);

        /// <summary>
        /// Takes the whole Rfi object, whereas DeleteRfi takes an identifier.
        /// </summary>
        Task DeleteRfiAsync(
            Rfi rfi,
            CancellationToken token = default);

        Task RespondToRfi(
            Rfi rfi,
            RichText responseRichText,
            CancellationToken token = default);

        Task MarkRfiAsAnswered(
            Rfi rfi,
            CancellationToken token = default);

        Task ForwardRfi(
            Rfi rfi,
            Assignment toAssignment,
            List<Assignment> participantAssignments,
            RichText commentRichText,
            CancellationToken token = default);

        /// <summary>
        /// The only write operation that returns the record it creates.
        /// </summary>
        Task<Comment> AddComment(
            Rfi rfi,
            RichText commentRichText,
            CancellationToken token = default);

        Task RelateToDrawing(Rfi rfi, long drawingId, CancellationToken token = default);

        /// <summary>
        /// Returns a bool result, whereas RelateToDrawing returns no value.
        /// </summary>
        Task<bool> DeleteDrawingRelatedRecord(long drawingId, ProjectItemIdentifier identifier, CancellationToken token = default);

        Task UpdateRfi(Rfi rfi, CancellationToken token = default);
    }
}
