/*
 * Answers whether the current user may perform actions at project level and on a single daily log.
 * Project creation rights come from a result returned by ProjectRepository, indexed by
 * ProjectAuthorizationType.CanCreateDailyLogs. Per-log rights come from one integer read through
 * DailyLogRespository and tested as DailyLogActionAuthorization flags. The six CheckIfUser
 * wrappers each pass one fixed flag to CheckForActionAuthorization. Every check links the caller's
 * token with BaseService.Token and answers false when cancelled, so cancellation reads as a
 * denial.
 */
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Repositories;
using System.Threading.Tasks;
using System.Threading;
using System;
using Unity;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.DailyLogModule.Enums;

namespace Field.Mobile.DailyLogModule.Services
{
    public class DailyLogRoleService: BaseService, IDailyLogRoleService
    {
        [Dependency]
        public IProjectRepository ProjectRepository { get; set; }

        [Dependency]
        public IDailyLogRepository DailyLogRespository { get; set; }

        public async Task<bool> CheckIfUserCanCreateDailyLogs(int projectId, CancellationToken token = default(CancellationToken))
        {
            // Either the caller's token or the service-wide BaseService.Token can cancel the
            // repository read. The using block disposes the linked source once the await finishes.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    var actionAuthorization = await ProjectRepository.ReadActionAuthorizationForProject(projectId, linkedCts.Token).ConfigureAwait(false);
                    // The enum's numeric value, cast to int, selects the position in the
                    // authorization result that holds the create-daily-logs permission.
                    bool canCreate = actionAuthorization[(int)Field.Models.Enums.ProjectAuthorizationType.CanCreateDailyLogs];
                    return canCreate;
                }
                catch (OperationCanceledException)
                {
                    // Cancellation returns false, so a caller cannot tell a cancelled check from a
                    // denied permission.
                    return false;
                }
            }
        }

        public async Task<bool> CheckForActionAuthorization(long dailyLogId, DailyLogActionAuthorization actionAuth, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    int actionauthorizationKey = await DailyLogRespository.ReadActionAuthorizationForDailyLog(dailyLogId, linkedCts.Token).ConfigureAwait(false);
                    // The stored integer is reinterpreted as a bit set of
                    // DailyLogActionAuthorization values. HasFlag is true only when every bit of
                    // actionAuth is also set in it. For example, a key holding CanSubmit and
                    // CanComplete passes a CanSubmit check but fails a CanReOpen check.
                    DailyLogActionAuthorization roleKey = (DailyLogActionAuthorization)actionauthorizationKey;
                    if (roleKey.HasFlag(actionAuth))
                        return true;
                    else
                        return false;
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }
        }

        public async Task<bool> CheckIfUserCanSubmitDailyLog(long dailyLogId, CancellationToken token = default)
        {
            return await CheckForActionAuthorization(dailyLogId, DailyLogActionAuthorization.CanSubmit, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanCompleteDailyLog(long dailyLogId, CancellationToken token = default)
        {
            return await CheckForActionAuthorization(dailyLogId, DailyLogActionAuthorization.CanComplete, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanMarkNoWorkDoneDailyLog(long dailyLogId, CancellationToken token = default)
        {
            return await CheckForActionAuthorization(dailyLogId, DailyLogActionAuthorization.CanHasNoWork, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanAddAttachments(long dailyLogId, CancellationToken token = default)
        {
            return await CheckForActionAuthorization(dailyLogId, DailyLogActionAuthorization.CanUploadAttachment, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfuserCanRemoveAttachments(long dailyLogId, CancellationToken token = default)
        {
            return await CheckForActionAuthorization(dailyLogId, DailyLogActionAuthorization.CanDeleteAttachment, token).ConfigureAwait(false);
        }

        public async Task<bool> CheckIfUserCanReOpenDailyLog(long dailyLogId, CancellationToken token = default)
        {
            return await CheckForActionAuthorization(dailyLogId, DailyLogActionAuthorization.CanReOpen, token).ConfigureAwait(false);
        }
    }
}
