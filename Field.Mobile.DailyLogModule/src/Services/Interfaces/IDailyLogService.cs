using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Models;

namespace Field.Mobile.DailyLogModule.Services.Interfaces
{
    public interface IDailyLogService
    {
        /// <summary>
        /// Takes the server id, so it only applies to a daily log that has already synced.
        /// </summary>
        Task<DailyLogSectionUse> GetDailyLogSectionUse(long dailyLogId, CancellationToken ct);
        
        /// <summary>
        /// Fetches a daily log for the daily log identifier supplied
        /// </summary>
        Task<DailyLog> GetDailyLogAsync(ProjectItemIdentifier projectItemIdentifier, CancellationToken ct);

        /// <summary>
        /// Fetches a daily log for the daily log Id supplied
        /// </summary>
        Task<DailyLog> GetDailyLogAsync(long dailyLogId, CancellationToken ct = default);

        /// <summary>
        /// Fetches a daily log for the daily log client Id supplied
        /// </summary>
        Task<DailyLog> GetDailyLogAsync(Guid dailyLogClientId, CancellationToken ct = default);

        /// <summary>
        /// Fetches a list of daily logs for the project Id supplied
        /// </summary>
        Task<List<DailyLog>> GetDailyLogsAsync(int projectId, CancellationToken ct, bool includeHasChildError = false);

        /// <summary>
        /// Fetches the previous daily log based on the date of the currently passed in daily log
        /// </summary>
        Task<DailyLog> GetPreviousDailyLog(DailyLog currentDailyLog, CancellationToken ct);

        /// <summary>
        /// Sends the Updated Daily Log to the server
        /// </summary>
        Task SendUpdatedDailyLog(DailyLog dailyLog, CancellationToken ct);

        /// <summary>
        /// Updates the daily log in the app only
        /// </summary>
        Task UpdateDailyLog(DailyLog dailyLog, CancellationToken ct);

        /// <summary>
        /// Gets a List of attachments for child items of the DailyLog Module. Entites supported:
        /// All entity types from the AttachmentEntityType enum that map to Daily Log modules
        /// </summary>
        /// <param name="entityType">Daily Log Code</param>
        /// <param name="entityId">Daily Log ID</param>
        /// <param name="entityClientId">Daily Log Child Client ID</param>
        /// <param name="ct">cancellation token</param>
        Task<List<Attachment>> GetAttachmentsForDailyLogChildItem(AttachmentEntityType entityType, long entityId, Guid entityClientId, CancellationToken ct);

        /// <summary>
        /// Deletes Daily Log from database
        /// </summary>
        Task DeleteDailyLog(long dailyLogId);
        /// <summary>
        /// Schedules the daily log notification for the coming week.
        /// </summary>
        Task ScheduleDailyLogNotificationForNextWeekIfNoOpenDailyLogs(CancellationToken token);

        /// <summary>
        /// Additional participants are passed alongside the log so they are created together with
        /// it.
        /// </summary>
        Task<int> CreateDailyLog(DailyLog dailyLog, List<Assignment> additionalParticipants, CancellationToken token);

        /// <summary>
        /// Copies the server id onto data that was saved while the log had only a client id. It
        /// must run after the log has its server id, or the children stay unlinked.
        /// </summary>
        Task UpdateDailyLogIdsForPreviouslyOfflineData(DailyLog dailyLog, CancellationToken token);
    }
}
