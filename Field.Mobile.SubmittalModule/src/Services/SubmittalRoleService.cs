/*
 * Answers whether the current user may take an action on a submittal or a project, using
 * authorization values kept in local repositories. Submittal checks read one stored number per
 * submittal, treat it as SubmittalActionAuthorization flag bits and test the one flag each public
 * method names. Project checks read a per-project collection and pick one entry by the integer
 * value of ProjectAuthorizationType. Both paths link the caller's token with the service's own
 * Token and return false when cancelled, so a denied permission and a cancelled lookup give the
 * same answer. Nothing is cached between calls.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.SubmittalModule.Enums;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Models.Enums;
using System;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.SubmittalModule.Services
{
    /// <summary>
    /// Answers permission questions from authorization values stored locally per submittal and per
    /// project.
    /// </summary>
    public class SubmittalRoleService : BaseService, ISubmittalRoleService
    {
        #region Dependency Injection
        /// <summary>
        /// Supplies the stored authorization number for a submittal; Unity sets it through property
        /// injection, so it is unset until the container builds the service.
        /// </summary>
        [Dependency]
        public ISubmittalRepository SubmittalRepository { get; set; }
        /// <summary>
        /// Supplies the per-project authorization collection read by the project-level checks.
        /// </summary>
        [Dependency]
        public IProjectRepository ProjectRepository { get; set; }
        #endregion

        /// <summary>
        /// Treats the long as a SubmittalActionAuthorization flag set; HasFlag is true only when
        /// every bit of actionAuthToCheck is set.
        /// </summary>
        public bool CheckActionAuthForUser(long actionAuth, SubmittalActionAuthorization actionAuthToCheck)
        {
            // The cast does no validation, so bits with no named flag stay in the value and are
            // ignored by the test.
            var submittalActionAuthorization = (SubmittalActionAuthorization)actionAuth;
            // Example: if the stored value holds CanEdit and CanClose, checking CanEdit gives true
            // and checking CanEdit together with CanApprove gives false; a flag to check whose
            // value is zero always gives true.
            return submittalActionAuthorization.HasFlag(actionAuthToCheck);
        }

        public async Task<bool> CheckIfUserCanAddComments(long submittalId, CancellationToken token = default)
        {
            // Each wrapper below passes a single flag to CheckForActionAuth, so its result is
            // false when the flag is missing and also when the read is cancelled.
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanComment, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanAddRelatedRecords(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanCreateRelatedRecord, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanApprove(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanApprove, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanClose(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanClose, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanCreateRevision(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanCreateRevision, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanDelete(long submittalId, CancellationToken token = default)
        {
            // Id 0 is rejected without a lookup, so such a submittal is never reported as
            // deletable.
            if (submittalId == 0) return false;
            // Any nonzero id goes through the same stored-flag test as the other actions.
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanDelete, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanEdit(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanEdit, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanForward(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanForward, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanIssue(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanIssue, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanReject(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanReject, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanRejectAndCreateRevision(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanRejectAndCreateRevision, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanRelease(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanRelease, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanRespond(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanRespond, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the project's authorization collection and indexes it by the enum's integer value,
        /// so the enum order must match the stored order.
        /// </summary>
        private async Task<bool> CheckForActionAuthOnProject(int projectId, ProjectAuthorizationType actionIndex, CancellationToken token = default)
        {
            // Linking with BaseService.Token lets either the caller's token or the service's own
            // token cancel the lookup.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                // Only cancellation is caught below, so a failed read, or an index the collection
                // does not have, reaches the caller as an exception.
                var actionAuthorization = await ProjectRepository.ReadActionAuthorizationForProject(projectId, linkedCts.Token).ConfigureAwait(false);
                // The enum is used as a position, not as flag bits, so one entry answers one
                // permission.
                return actionAuthorization[(int)actionIndex];
            }
            catch (OperationCanceledException)
            {
                // Cancellation from either linked token is reported as not permitted rather than
                // thrown.
                return false;
            }
        }
        public async Task<bool> CheckIfUserCanSendForReview(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanSendForReview, token).ConfigureAwait(false);
        }
        public async Task<bool> CheckIfUserCanCreateSubmittals(int projectId, CancellationToken token = default)
        {
            // A project-level question that needs no submittal, so it is answered from the
            // project's collection instead of a submittal's bits.
            return await CheckForActionAuthOnProject(projectId, ProjectAuthorizationType.CanCreateSubmittals, token).ConfigureAwait(false);
        }
        public async Task<bool> CheckIfUserCanSubmit(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanSubmit, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanAddImagesAsync(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanUploadAttachment, token).ConfigureAwait(false);
        }
        public async Task<bool> CheckIfUserCanDeleteImagesAsync(long submittalId, CancellationToken token = default)
        {
            return await CheckForActionAuth(submittalId, SubmittalActionAuthorization.CanDeleteAttachment, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanCreatePackages(int projectId, CancellationToken token = default)
        {
            // Package creation is likewise decided per project, by position in the same
            // collection.
            return await CheckForActionAuthOnProject(projectId, ProjectAuthorizationType.CanCreatePackage, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Each check reads the submittal's stored authorization bits and tests one flag;
        /// cancellation yields false.
        /// </summary>
        private async Task<bool> CheckForActionAuth(long submittalId, SubmittalActionAuthorization actionAuth, CancellationToken token = default)
        {
            // The using declaration disposes the linked source when the method returns, after the
            // awaited read has finished.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                // The value is read again on every call, so each permission check costs one
                // repository read and sees the latest stored authorization.
                var actionauthorizationKey = await SubmittalRepository.ReadActionAuthorizationForSubmittal(submittalId, linkedCts.Token).ConfigureAwait(false);
                var roleKey = (SubmittalActionAuthorization)actionauthorizationKey;
                // True only when every bit of the requested flag is present in the stored value.
                return roleKey.HasFlag(actionAuth);
            }
            catch (OperationCanceledException)
            {
                // As with the project check, other exceptions from the read are not caught and
                // reach the caller.
                return false;
            }
        }
    }
}
