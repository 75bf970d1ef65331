using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;
using Field.Models;

namespace Field.Mobile.DailyLogModule.Services.Interfaces
{
    /// <summary>
    /// Equipment entries of a daily log, plus the lookups used when copying entries from earlier
    /// days and when showing equipment names in lists.
    /// </summary>
    public interface IDailyLogEquipmentService : IDailyLogChildService<DailyLogEquipment>
    {
        /// <summary>
        /// Finds the equipment logs, previously logged for previous dates for the daily log specified (Mainly used for copy utility)
        /// </summary>
        Task<List<DailyLogEquipment>> GetPreviousDaysEquipmentLogs(ProjectItemIdentifier currentDailyLogIdentifier, CancellationToken ct);

        /// <summary>
        /// Creates multiple daily log equipment entries via copy from previous daily log page
        /// </summary>
        /// <param name="equipmentLogs">daily log equipment logs to save</param>
        /// <param name="token">The token used to cancell the opperation</param>
        Task SaveMultiplEquipmentLogEntries(IEnumerable<DailyLogEquipment> equipmentLogs, CancellationToken token = default);

        /// <summary>
        /// Gets the Equipment (POCO) associated with an EquipmentLog's EquipmentClientId. 
        /// Used for display in log lists
        /// </summary>
        Task<Equipment> GetEquipmentForEquipmentLog(long equipmentId, CancellationToken ct);

        /// <summary>
        /// Gets the Equipment (POCO) associated with an EquipmentLog via its EquipmentClientId
        /// Used for display in log lists
        /// </summary>
        Task<Equipment> GetEquipmentForEquipmentLog(Guid equipmentClientId, CancellationToken ct);
    }
}
