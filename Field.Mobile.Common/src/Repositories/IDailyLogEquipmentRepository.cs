/*
 * Adds to the generic and daily log child repositories equipment log reads for a daily log, a
 * merge of retrieved logs into a MergeResult, a delete by daily log id, and lookup of the
 * Equipment behind a log.
 */
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IDailyLogEquipmentRepository : IRepository<DailyLogEquipment>, IDailyLogChildRepository<DailyLogEquipment>
    {
        Task<List<DailyLogEquipment>> ReadEquipmentLogsForDailyLogWithUpdateInfo(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false);

        /// <summary>
        /// Overloaded to look up by a long id or, below, by a client Guid.
        /// </summary>
        Task<Equipment> GetEquipmentForEquipmentLog(long equipmentId, CancellationToken token);

        Task<Equipment> GetEquipmentForEquipmentLog(Guid equipmentClientId, CancellationToken token);

        Task<MergeResult<DailyLogEquipment>> MergeEquipmentLogsForDailyLog(ProjectItemIdentifier projectItemIdentifier, List<DailyLogEquipment> retrievedEquipmentLogs, CancellationToken token);

        Task<int> DeleteEquipmentLogsByDailyLogId(long dailyLogId, CancellationToken token, SQLiteConnection transaction = null);
    }
}
