/*
 * Syncs ActivityLog records through ISyncProcessor, exposing settable activity log, change log and
 * activity log property repositories.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.Common.Sync.Interfaces
{
    public interface IActivityLogSyncProcessor : ISyncProcessor<ActivityLog>
    {
        IActivityLogRepository ActivityLogRepository { get; set; }

        IChangeLogRepository ChangeLogRepository { get; set; }

        IActivityLogPropertyRepository ActivityLogPropertyRepository { get; set; }
    }
}
