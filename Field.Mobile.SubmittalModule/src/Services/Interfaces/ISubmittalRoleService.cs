/*
 * Declares permission checks for submittal actions. Most are asynchronous and keyed by a long
 * submittal id. Two are keyed by an int project id, for creating packages or submittals.
 * CheckActionAuthForUser is synchronous: it tests an authorization value the caller already holds
 * against one SubmittalActionAuthorization flag, with no lookup.
 */
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.SubmittalModule.Enums;

namespace Field.Mobile.SubmittalModule.Services.Interfaces
{
    public interface ISubmittalRoleService
    {
        /// <summary>
        /// Each per-submittal check takes an optional token that defaults to none.
        /// </summary>
        Task<bool> CheckIfUserCanIssue(long submittalId, CancellationToken token = default);
               
        Task<bool> CheckIfUserCanSubmit(long submittalId, CancellationToken token = default);

        Task<bool> CheckIfUserCanSendForReview(long submittalId, CancellationToken token = default);

        Task<bool> CheckIfUserCanApprove(long submittalId, CancellationToken token = default);
       
        Task<bool> CheckIfUserCanReject(long submittalId, CancellationToken token = default);

        Task<bool> CheckIfUserCanCreateRevision(long submittalId, CancellationToken token = default);

        Task<bool> CheckIfUserCanClose(long submittalId, CancellationToken token = default);

        Task<bool> CheckIfUserCanForward(long submittalId, CancellationToken token = default);

        Task<bool> CheckIfUserCanRelease(long submittalId, CancellationToken token = default);

        Task<bool> CheckIfUserCanRejectAndCreateRevision(long submittalId, CancellationToken token = default);

        Task<bool> CheckIfUserCanRespond(long submittalId, CancellationToken token = default);

        Task<bool> CheckIfUserCanEdit(long submittalId, CancellationToken token = default);

        Task<bool> CheckIfUserCanAddComments(long submittalId, CancellationToken token = default);
       
        Task<bool> CheckIfUserCanAddRelatedRecords(long submittalId, CancellationToken token = default);

        /// <summary>
        /// ActionAuth is a long while the flags enum uses int. All defined bits lie below bit 26,
        /// so a long holding the mask can carry every one of them.
        /// </summary>
        bool CheckActionAuthForUser(long ActionAuth, SubmittalActionAuthorization actionAuthToCheck);

        Task<bool> CheckIfUserCanDelete(long submittalId, CancellationToken token = default);

        /// <summary>
        /// This check and the next are scoped to a project rather than a submittal, because no
        /// submittal exists yet for these actions.
        /// </summary>
        Task<bool> CheckIfUserCanCreatePackages(int projectId, CancellationToken token = default);

        Task<bool> CheckIfUserCanCreateSubmittals(int projectId, CancellationToken token = default);
       
        Task<bool> CheckIfUserCanAddImagesAsync(long submittalId, CancellationToken token = default);

        Task<bool> CheckIfUserCanDeleteImagesAsync(long submittalId, CancellationToken token = default);
    }
}
