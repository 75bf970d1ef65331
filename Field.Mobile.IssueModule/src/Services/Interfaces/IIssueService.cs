/*
 * Service contract for issue data: paged and filtered queries, sync status and errors, detail
 * lookups, create and edit saves, workflow transitions and comments. Members are asynchronous
 * except the two ball-in-court lookups. Issues are addressed three ways: by a long server id, by a
 * Guid client id or by a ProjectItemIdentifier, so callers must pass the form each method asks
 * for.
 */
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.PullQueryParams;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models.Enums;

namespace Field.Mobile.IssueModule.Services.Interfaces
{
    public interface IIssueService
    {
        /// <summary>
        /// Returns one page of issues plus the count for the whole query; the paging and filter
        /// parameters are optional, default to null and come after the optional token.
        /// </summary>
        Task<PagedEntitiesAndEntireQueryCount<Issue>> GetIssuesForProjectAsync(int projectId, SortOption sortBy, bool isDescendingSort, CancellationToken token = default(CancellationToken), PaginatedPullQueryParams<IssueListFilter> issuesPaginatedPullQueryParams = null);
        /// <summary>
        /// Here the token is required and comes before the filter parameters, unlike the
        /// neighbouring queries.
        /// </summary>
        Task<bool> IsIssueInFilteredList(int projectId, CancellationToken ct, PaginatedPullQueryParams<IssueListFilter> issuePaginatedPullQueryParams, Guid ClientId);
        Task<List<Issue>> GetFilteredIssuesForProjectAsync(int projectId, CancellationToken token = default(CancellationToken), PaginatedPullQueryParams<IssueListFilter> pullQueryParams = null);

        /// <summary>
        /// Sync-state queries follow: unsent issues, sync errors as TeamError lists keyed by client
        /// Guid, and pending-sync checks keyed by long id.
        /// </summary>
        Task<List<Issue>> GetUnsentIssues(CancellationToken token = default(CancellationToken));
        Task<List<TeamError>> GetSyncErrorsForIssue(Guid issueClientId, CancellationToken token = default(CancellationToken));
        Task<Boolean> UserHasErroredIssues(CancellationToken token = default(CancellationToken));
        Task<Boolean> IsIssuePendingSync(long id, CancellationToken token = default(CancellationToken));
        Task DeleteIssue(long id, CancellationToken token = default(CancellationToken));
        Task DeleteIssueAndRelatedErrors(Guid issueClientId, CancellationToken token = default(CancellationToken));
        /// <summary>
        /// These two are the only synchronous members; both take a loaded Issue rather than an
        /// identifier and return no Task.
        /// </summary>
        Guid GetBallInCourtGusId(Issue issue);
        BallInCourtState GetBallInCourtState(Issue issue);
        Task<Issue> GetExpandedIssueAsync(ProjectItemIdentifier issueIdentifier, CancellationToken ct);
        Task<List<Attachment>> GetIssueAttachments(ProjectItemIdentifier issueIdentifier, CancellationToken ct);
        Task<Boolean> HasAttachmentsPendingSync(Int64 issueId, CancellationToken ct);
        Task<List<Comment>> GetIssueComments(long issueId, CancellationToken ct);
        Task UpdateIssue(Issue issue, CancellationToken token = default(CancellationToken));
        Task<List<Assignment>> GetIssueParticipantAssignments(ProjectItemIdentifier issueIdentifier, CancellationToken ct);
        Task<IssueProjectSettings> GetIssueProjectSettings(int projectId, CancellationToken token = default(CancellationToken));
        /// <summary>
        /// Takes the issue's client Guid along with the number and the project id.
        /// </summary>
        Task<Boolean> CheckIfIssueNumberExists(string issueNumber, int projectId, Guid issueClientId, CancellationToken token = default(CancellationToken));
        Task<Assignment> GetDefaultResponsiblePartyForType(Int64 projectSettingId, Int64 docTypeId, CancellationToken token = default);

        Task<DocumentType> GetDefaultDocumentTypeForUser(int projectId, CancellationToken token = default(CancellationToken));

        Task<Boolean> DeleteDrawingRelatedRecord(long drawingId, ProjectItemIdentifier identifier, CancellationToken token = default(CancellationToken));

        //Issue
        Task<List<ActivityLog>> GetActivityLogsWithProperties(Int64 issueId, CancellationToken ct);
        Task<Issue> GetIssueByClientId(Guid clientId, CancellationToken token = default(CancellationToken));

        //Create Edit Issue

        Task SaveIssueAsync(Issue issue, List<Assignment> assignmentCCs, IssueState state, Boolean allowAutoNavigate = false, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Unlike SaveIssueAsync, takes no target IssueState and no auto-navigate flag.
        /// </summary>
        Task SendDraftIssue(Issue issue, List<Assignment> assignmentCCs, CancellationToken token = default(CancellationToken));

        //Workflow
        Task ForwardIssue(Issue issue, Assignment toAssignment, List<Assignment> participantAssignments, RichText commentRichtText, Boolean notifyRecipients, CancellationToken token = default(CancellationToken));

        Task RespondToIssue(Issue issue, Assignment toAssignment, List<Assignment> participantAssignments, RichText responseRichText, Boolean notifyRecipients, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// AssignIssue is the only transition that takes a due date, and the date is nullable.
        /// </summary>
        Task AssignIssue(Issue issue, Assignment toAssignment, List<Assignment> participantAssignments, RichText responseRichText, DateTimeOffset? dueDate, Boolean notifyRecipients, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Close and complete-and-close take a nullable status code and no target assignment, while
        /// the other transitions require a toAssignment.
        /// </summary>
        Task CompleteAndCloseIssue(Issue issue, List<Assignment> participantAssignments, RichText commentRichText, long? statusCode,

            Boolean notifyRecipients, CancellationToken token = default(CancellationToken));

        Task CompleteIssue(Issue issue, Assignment toAssignment, List<Assignment> participantAssignments, RichText commentRichText, Boolean notifyRecipients, CancellationToken token = default(CancellationToken));

        Task CloseIssue(Issue issue, List<Assignment> participantAssignments, RichText commentRichText, long? statusCode, Boolean notifyRecipients, CancellationToken token = default(CancellationToken));

        Task MarkIssueForDeletion(Issue issue, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Returns a Comment, unlike the transition methods above, which complete with no value.
        /// </summary>
        Task<Comment> AddComment(Issue issue, RichText commentRichText, CancellationToken token = default(CancellationToken));
    }
}
