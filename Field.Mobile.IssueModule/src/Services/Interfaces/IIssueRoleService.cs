/*
 * Asynchronous permission checks for the current user on issues, each returning a Task<bool>. The
 * two create-role checks take an int project id, and every other check takes the
 * ProjectItemIdentifier of one issue. All accept an optional token that defaults to
 * default(CancellationToken), which is CancellationToken.None and never cancels.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.IssueModule.Services.Interfaces
{
    public interface IIssueRoleService
    {
        /// <summary>
        /// There are two project-level create checks, one for a full create role and one for a
        /// minimal create role; callers pick the one their flow needs.
        /// </summary>
        Task<Boolean> CheckIfUserHasCreateIssueRoleAsync(int projectId,
            CancellationToken token = default(CancellationToken));

        Task<Boolean> CheckIfUserHasMinimalIssueCreateRoleAsync(int projectId,
            CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Per-issue workflow checks start here, one for each IssueStateChangeAction value except
        /// None.
        /// </summary>
        Task<Boolean> CheckIfUserCanAssign(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));

        Task<Boolean> CheckIfUserCanMarkCompleteAndClose(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));

        Task<Boolean> CheckIfUserCanMarkComplete(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));

        Task<Boolean> CheckIfUserCanRespond(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));

        Task<Boolean> CheckIfUserCanClose(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));

        Task<Boolean> CheckIfUserCanForward(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));

        Task<Boolean> CheckIfUserCanCreateRevision(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Attachment, related-record, edit, delete and comment checks follow; images and related
        /// records each have separate add and delete checks.
        /// </summary>
        Task<Boolean> CheckIfUserCanAddImagesAsync(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));

        Task<Boolean> CheckIfUserCanDeleteImagesAsync(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));

        Task<Boolean> CheckIfUserCanAddRelatedRecord(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));

        Task<Boolean> CheckIfUserCanDeleteRelatedRecord(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));

        Task<Boolean> CheckIfUserCanEdit(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));

        Task<Boolean> CheckIfUserCanDelete(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));

        Task<Boolean> CheckIfUserCanAddComment(Common.Sync.ProjectItemIdentifier issueId,
            CancellationToken token = default(CancellationToken));
    }
}
