using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.DailyLogModule.Enums;

namespace Field.Mobile.DailyLogModule.Services.Interfaces
{
    /// <summary>
    /// Service to check if role has access to certain functions
    /// </summary>
    public interface IDailyLogRoleService : IServiceBase
    {
        /// <summary>
        /// Returns if the logged in user can create daily logs
        /// </summary>
        /// <param name="projectId">Projectid for checking CreateDailyLogs FunctionalPermission</param>
        Task<bool> CheckIfUserCanCreateDailyLogs(int projectId, CancellationToken token = new CancellationToken());

        /// <summary>
        /// Checks for action authorization using dailyLogId as parameter
        /// </summary>
        /// <param name="dailyLogId"></param>
        /// <param name="actionAuth"></param>
        /// <returns>if user can submit the dailyLog</returns>
        Task<bool> CheckForActionAuthorization(long dailyLogId, DailyLogActionAuthorization actionAuth, CancellationToken token = new CancellationToken());

        /// <summary>
        /// Checks if current logged in user can submit the daily log
        /// </summary>
        /// <param name="dailyLogId"></param>
        /// <returns>if user can submit the dailyLog</returns>
        Task<bool> CheckIfUserCanSubmitDailyLog(long dailyLogId, CancellationToken token = new CancellationToken());

        /// <summary>
        /// Checks if current logged in user can complete the daily log
        /// </summary>
        /// <param name="dailyLogId"></param>
        /// <returns>if user can complete the dailyLog</returns>
        Task<bool> CheckIfUserCanCompleteDailyLog(long dailyLogId, CancellationToken token = new CancellationToken());

        /// <summary>
        /// Checks if current logged in user can mark daiy log as no work done
        /// </summary>
        /// <param name="dailyLogId"></param>
        /// <returns>if user can mark dailyLog as no work done</returns>
        Task<bool> CheckIfUserCanMarkNoWorkDoneDailyLog(long dailyLogId, CancellationToken token = new CancellationToken());

        /// <summary>
        /// Returns if the logged in user can add attachments in the daily log
        /// </summary>
        /// <param name="dailyLogId"></param>
        /// <param name="token"></param>
        Task<bool> CheckIfUserCanAddAttachments(long dailyLogId, CancellationToken token = new CancellationToken());

        /// <summary>
        /// Returns if the logged in user can delete attachments in the daily log
        /// </summary>
        /// <param name="dailyLogId"></param>
        /// <param name="token"></param>
        Task<bool> CheckIfuserCanRemoveAttachments(long dailyLogId, CancellationToken token = new CancellationToken());

        /// <summary>
        /// Checks if current logged in user can reopen the daily log
        /// </summary>
        /// <param name="dailyLogId"></param>
        /// <returns>if user can reopen the dailyLog</returns>
        Task<bool> CheckIfUserCanReOpenDailyLog(long dailyLogId, CancellationToken token = new CancellationToken());
    }
}
