/*
 * Answers permission checks for the current user, either per project or per issue. The two
 * project-level checks read an indexed authorization collection from ProjectRepository. Each
 * issue-level check picks one IssueActionAuthorization flag and hands it to CheckForActionAuth,
 * which reads an int bitmask for the issue from IssueRepository and tests that flag. Every check
 * links the caller's token with BaseService.Token, so either one can stop the read, and turns
 * cancellation into false.
 */
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Field.Mobile.IssueModule.Enums;
using Field.Mobile.IssueModule.Services.Interfaces;
using Unity;

namespace Field.Mobile.IssueModule.Services
{
    /// <summary>
    /// Answers permission questions for issues. A cancelled check returns false, meaning "not
    /// allowed", instead of throwing.
    /// </summary>
    public class IssueRoleService : BaseService, IIssueRoleService
    {
        /// <summary>
        /// Unity fills this property when it resolves the service. On an instance created with new
        /// it stays null, and a check then throws NullReferenceException, which the catch blocks do
        /// not map to false.
        /// </summary>
        [Dependency]
        public IProjectRepository ProjectRepository { get; set; }

        /// <summary>
        /// Only CheckForActionAuth uses this repository; ProjectRepository serves only the two
        /// project-level checks.
        /// </summary>
        [Dependency]
        public IIssueRepository IssueRepository { get; set; }

        /// <summary>
        /// Takes a project id rather than an issue id and reads a single element of the project's
        /// authorization collection. It does not use the issue bitmask.
        /// </summary>
        public async Task<bool> CheckIfUserHasCreateIssueRoleAsync(int projectId, CancellationToken token = default(CancellationToken))
        {
            // The linked source cancels on either the caller's token or the service-wide
            // BaseService.Token.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                // The try wraps the awaited read, so an OperationCanceledException from the
                // repository reaches the catch. A TaskCanceledException, which derives from it, is
                // caught as well.
                try
                {
                    var actionAuthorization =
                        await ProjectRepository.ReadActionAuthorizationForProject(projectId, linkedCts.Token)
                            .ConfigureAwait(false);
                    // This uses a fixed index into the project's action authorization collection.
                    // An index outside that collection throws instead of returning false.
                    return actionAuthorization[(int)Field.Models.Enums.ProjectAuthorizationType.CanCreateIssues];
                }
                catch (System.OperationCanceledException)
                {
                    // Only cancellation is mapped to false. Repository or indexing errors still
                    // reach the caller.
                    return false;
                }
            }
        }

        /// <summary>
        /// This is read independently of the create-role check, so a caller that accepts either
        /// permission must call both methods.
        /// </summary>
        public async Task<bool> CheckIfUserHasMinimalIssueCreateRoleAsync(int projectId,
            CancellationToken token = default(CancellationToken))
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    var actionAuthorization =
                        await ProjectRepository.ReadActionAuthorizationForProject(projectId, linkedCts.Token)
                            .ConfigureAwait(false);
                    // Same pattern as the create-role check, but with a different fixed index.
                    return actionAuthorization[(int)Field.Models.Enums.ProjectAuthorizationType.UseMinimalIssueCreate];
                }
                catch (System.OperationCanceledException)
                {
                    // Cancellation from either the caller's token or the service-wide token
                    // reports this permission as absent.
                    return false;
                }
            }
        }

        /// <summary>
        /// From here on, each public issue check only chooses a flag and delegates. Adding a new
        /// check means picking a flag and repeating this two-line pattern.
        /// </summary>
        public async Task<bool> CheckIfUserCanAddImagesAsync(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            var actionAuth = IssueActionAuthorization.CanUploadAttachment;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Deleting attachments uses a different flag from uploading them, so the add-image and
        /// delete-image results can differ for the same issue.
        /// </summary>
        public async Task<bool> CheckIfUserCanDeleteImagesAsync(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            var actionAuth = IssueActionAuthorization.CanDeleteAttachment;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Both this method and CheckIfUserCanDeleteRelatedRecord read the same per-issue bitmask,
        /// so each call is a separate repository read.
        /// </summary>
        public async Task<bool> CheckIfUserCanAddRelatedRecord(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            var actionAuth = IssueActionAuthorization.CanCreateRelatedRecord;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }

        /// <summary>
        /// This checks the CanDelete flag, the same one the issue delete check uses; there is no
        /// separate related-record delete flag.
        /// </summary>
        public async Task<bool> CheckIfUserCanDeleteRelatedRecord(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            // Since this shares CanDelete, any change to the issue delete permission changes
            // related-record deletion too.
            var actionAuth = IssueActionAuthorization.CanDelete;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanEdit(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            // Editing has its own flag here; nothing in this service ties it to the other issue
            // checks.
            var actionAuth = IssueActionAuthorization.CanEdit;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanDelete(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            var actionAuth = IssueActionAuthorization.CanDelete;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanAddComment(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            var actionAuth = IssueActionAuthorization.CanComment;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }

        /// <summary>
        /// The repository returns an int bitmask, which is cast to the flags enum. HasFlag is true
        /// only when every bit of actionAuth is set. A bitmask of zero grants nothing, unless
        /// actionAuth itself is zero.
        /// </summary>
        private async Task<bool> CheckForActionAuth(ProjectItemIdentifier issueId, IssueActionAuthorization actionAuth, CancellationToken token)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    // The returned int is not range-checked, and bits outside the enum's defined
                    // values pass through the cast.
                    int actionauthorizationKey =
                        await IssueRepository.ReadActionAuthorizationForIssue(issueId, linkedCts.Token)
                            .ConfigureAwait(false);
                    // An int-to-enum cast always succeeds, even for values that no named member
                    // defines. For example, if the repository returned 6 and the flag's value were
                    // 4, then 6 & 4 = 4 and HasFlag is true; with a flag value of 8, 6 & 8 = 0 and
                    // it is false.
                    var roleKey = (IssueActionAuthorization) actionauthorizationKey;
                    // If actionAuth combines several bits, all of them must be present for this to
                    // return true.
                    return roleKey.HasFlag(actionAuth);
                }
                catch (System.OperationCanceledException)
                {
                    // A false caused by cancellation looks the same to callers as a real denial.
                    return false;
                }
            }
        }

        public async Task<bool> CheckIfUserCanAssign(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            // Like every issue check, this result comes from the issue's own bitmask, not from the
            // project collection the create-role checks use.
            var actionAuth = IssueActionAuthorization.CanAssign;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanMarkCompleteAndClose(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            // This tests whatever bits CanMarkCompleteAndClose holds. Whether those overlap
            // CanMarkComplete or CanClose depends on the enum's values, so check them before
            // assuming that one permission implies another.
            var actionAuth = IssueActionAuthorization.CanMarkCompleteAndClose;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanMarkComplete(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            var actionAuth = IssueActionAuthorization.CanMarkComplete;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanRespond(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            // Responding has its own flag, separate from CanComment, which
            // CheckIfUserCanAddComment tests.
            var actionAuth = IssueActionAuthorization.CanRespond;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanClose(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            var actionAuth = IssueActionAuthorization.CanClose;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanForward(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            // Forwarding follows the same delegation; a cancelled read reports the user as unable
            // to forward.
            var actionAuth = IssueActionAuthorization.CanForward;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanCreateRevision(ProjectItemIdentifier issueId, CancellationToken token = default(CancellationToken))
        {
            // A revision check passes only when every bit of CanCreateRevision is set in the
            // issue's bitmask.
            var actionAuth = IssueActionAuthorization.CanCreateRevision;
            return await CheckForActionAuth(issueId, actionAuth, token).ConfigureAwait(false);
        }
    }
}
