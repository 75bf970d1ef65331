using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;
using Field.Models;

namespace Field.Mobile.DailyLogModule.Services.Interfaces
{
    /// <summary>
    /// Work entries of a daily log. The organization or contact lookup returns ModelBase because a
    /// work entry can refer to either type.
    /// </summary>
    public interface IDailyLogWorkService :IDailyLogChildService<DailyLogWork>
    {
        /// <summary>
        /// Finds the WorkLogs, previously logged for previous dates for the daily log specified (Mainly used for copy utility)
        /// </summary>
        Task<List<DailyLogWork>> GetPreviousDaysWorkLogs(ProjectItemIdentifier currentDailyLogIdentifier, CancellationToken ct);

        /// <summary>
        /// Creates multiple workLogItems to the local database via copy from previous daily log page.
        /// Syncs DailyLog with Server using SyncEngine
        /// </summary>
        /// <param name="workLogs">daily Log work logs to save</param>
        /// <param name="token">Cancellation Token</param>
        Task SaveMultipleWorkLogEntries(IEnumerable<DailyLogWork> workLogs, CancellationToken token = new CancellationToken());

        /// <summary>
        /// Gets the Organization (POCO) associated with a worklog's OrganizationClientId
        /// </summary>
        Task<ModelBase> GetOrganizationOrContactForWorkLog(Guid workLogClientId, CancellationToken ct);
    }
}
