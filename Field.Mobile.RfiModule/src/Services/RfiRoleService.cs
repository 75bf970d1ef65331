/*
 * Answers permission questions about RFIs and projects. Project-level checks read an indexed
 * authorization collection from ProjectRepository. RFI-level checks read an integer key from
 * RfiRepository, cast it to the RfiActionAuthorization flags enum, and test one flag, mostly
 * through CheckForActionAuth. Every check links the caller's token with the service's own Token
 * from BaseService, so cancelling either stops the read. Cancellation is reported as false rather
 * than thrown; other exceptions are not caught.
 */
using Field.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Field.Mobile.RfiModule.Enums;
using Field.Mobile.RfiModule.Services.Interfaces;
using Unity;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

namespace Field.Mobile.RfiModule.Services
{
    public class RfiRoleService : BaseService, IRfiRoleService
    {
        #region Properties

        /// <summary>
        /// Unity fills these [Dependency] properties after construction, so they are unset inside
        /// the constructor.
        /// </summary>
        [Dependency]
        public IRfiRepository RfiRepository { get; set; }

        [Dependency]
        public IProjectRepository ProjectRepository { get; set; }

        [Dependency]
        public IResponseRepository ResponseRepository { get; set; }

        #endregion

        #region Methods

        public async Task<bool> CheckIfUserHasCanRespondAsync(ProjectItemIdentifier rfiId, CancellationToken token = default(CancellationToken))
        {
            // Only this check rejects item id 0, and it does so before touching any repository.
            if (rfiId.ItemId == 0)
            {
                return false;
            }

            // The linked source is disposed by the using block once the check completes or is
            // cancelled.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var pendingResponses = await ResponseRepository.GetAllRecordsPendingSendForRfi(rfiId.ItemId, linkedCts.Token)
                        .ConfigureAwait(false);

                    // A null result or any record still pending send for this RFI denies
                    // responding, so a second response cannot be started while one is queued.
                    if (pendingResponses == null || pendingResponses.Any())
                    {
                        return false;
                    }

                    var actionAuthorizationKey = await RfiRepository.ReadActionAuthorizationForRfi(rfiId, linkedCts.Token)
                        .ConfigureAwait(false);

                    // The stored integer is treated as a bit set of RfiActionAuthorization values.
                    var roleKey = (RfiActionAuthorization) actionAuthorizationKey;

                    // Either flag is enough: a key holding CanAnswer but not CanRespond still
                    // yields true.
                    var canRespond = roleKey.HasFlag(RfiActionAuthorization.CanRespond) ||
                        roleKey.HasFlag(RfiActionAuthorization.CanAnswer);

                    return canRespond;
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }

        public async Task<bool> CheckIfUserHasCreateRfiRoleAsync(int projectId, CancellationToken token = default(CancellationToken))
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var actionAuthorization = await ProjectRepository.ReadActionAuthorizationForProject(projectId, linkedCts.Token)
                        .ConfigureAwait(false);

                    // The enum value is cast to int and used as a position in the returned
                    // authorization collection.
                    return actionAuthorization[(int)Field.Models.Enums.ProjectAuthorizationType.CanCreateRfis];
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }

        public async Task<bool> CheckIfUserHasMinimalRfiCreateRoleAsync(int projectId, CancellationToken token = default(CancellationToken))
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var actionAuthorization = await ProjectRepository.ReadActionAuthorizationForProject(projectId, linkedCts.Token)
                        .ConfigureAwait(false);

                    // Same lookup as the create check, at the UseMinimalRfiCreate position.
                    return actionAuthorization[(int)Field.Models.Enums.ProjectAuthorizationType.UseMinimalRfiCreate];
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }

        public async Task<bool> CheckIfUserHasAnswerRfiRoleAsync(ProjectItemIdentifier rfiId, CancellationToken token = default(CancellationToken))
        {
            // These wrappers differ only in which flag they pass to CheckForActionAuth.
            return await CheckForActionAuth(rfiId, RfiActionAuthorization.CanMarkAnswer, token)
                .ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserHasForwardRfiRoleAsync(ProjectItemIdentifier rfiId, CancellationToken token = default(CancellationToken))
        {
            return await CheckForActionAuth(rfiId, RfiActionAuthorization.CanForward, token)
                .ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanAddImagesAsync(ProjectItemIdentifier rfiId, CancellationToken token = default(CancellationToken))
        {
            return await CheckForActionAuth(rfiId, RfiActionAuthorization.CanUploadAttachment, token)
                .ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanDeleteImagesAsync(ProjectItemIdentifier rfiId, CancellationToken token = default(CancellationToken))
        {
            return await CheckForActionAuth(rfiId, RfiActionAuthorization.CanDeleteAttachment, token)
                .ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanAddComments(ProjectItemIdentifier rfiId, CancellationToken token = default(CancellationToken))
        {
            return await CheckForActionAuth(rfiId, RfiActionAuthorization.CanComment, token)
                .ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanEdit(ProjectItemIdentifier rfiId, CancellationToken token = default(CancellationToken))
        {
            return await CheckForActionAuth(rfiId, RfiActionAuthorization.CanEdit, token)
                .ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserIsAdditionalResponder(ProjectItemIdentifier rfiId, CancellationToken token = default(CancellationToken))
        {
            return await CheckForActionAuth(rfiId, RfiActionAuthorization.IsAdditionalResponder, token)
                .ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanAddRelatedRecord(ProjectItemIdentifier rfiId, CancellationToken token = default(CancellationToken))
        {
            // Unlike most wrappers, this one and the next omit ConfigureAwait(false), so their
            // continuation resumes on the captured context.
            return await CheckForActionAuth(rfiId, RfiActionAuthorization.CanCreateRelated, token);
        }

        public async Task<bool> CheckIfUserCanDeleteRelatedRecord(ProjectItemIdentifier rfiId, CancellationToken token = default(CancellationToken))
        {
            // This uses the same CanDelete flag as CheckIfUserCanDeleteRfi, so both return the
            // same answer for the same RFI.
            return await CheckForActionAuth(rfiId, RfiActionAuthorization.CanDelete, token);
        }

        public async Task<bool> CheckIfUserCanDeleteRfi(ProjectItemIdentifier rfiId, CancellationToken token = default(CancellationToken))
        {
            return await CheckForActionAuth(rfiId, RfiActionAuthorization.CanDelete, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the RFI's authorization key once per call, with no caching, so each wrapper call
        /// hits the repository again.
        /// </summary>
        private async Task<bool> CheckForActionAuth(ProjectItemIdentifier rfiId, RfiActionAuthorization actionAuth, CancellationToken token)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var actionauthorizationKey = await RfiRepository.ReadActionAuthorizationForRfi(rfiId, linkedCts.Token)
                        .ConfigureAwait(false);

                    var roleKey = (RfiActionAuthorization) actionauthorizationKey;

                    // HasFlag is true only when every bit of actionAuth is also set in roleKey,
                    // i.e. (roleKey & actionAuth) == actionAuth.
                    return roleKey.HasFlag(actionAuth);
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }

        #endregion
    }
}
