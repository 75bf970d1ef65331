/*
 * Declares a daily log sync processor that pushes records, pulls single daily logs by project item
 * identifier, and exposes settable repository and work log processor dependencies.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;

namespace Field.Mobile.DailyLogModule.Sync.Interfaces
{
    public interface IDailyLogSyncProcessor : ISyncProcessor<DailyLog>,
        IPushRecords,
        IPullIndividualRecords<DailyLog, ProjectItemIdentifier>
    {
        IDailyLogRepository DailyLogRepository { get; set; }

        ITeamErrorRepository TeamErrorRepository { get; set; }

        IDailyLogWorkSyncProcessor WorkLogSyncProcessor { get; set; }
    }
}
