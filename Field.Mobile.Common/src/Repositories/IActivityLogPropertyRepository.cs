using Field.DTOs.Enums;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using SQLite;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// Stores the property rows that belong to activity log entries.
    /// </summary>
    public interface IActivityLogPropertyRepository : IRepository<ActivityLogProperty>
    {
        /// <summary>
        /// Reads by the activity log entry id.
        /// </summary>
        Task<List<ActivityLogProperty>> ReadActivityLogProperties(long activityLogId, CancellationToken token);

        /// <summary>
        /// Reads by the id of the entity the log entries describe.
        /// </summary>
        Task<List<ActivityLogProperty>> ReadEntityActivityLogProperties(long entityId, CancellationToken token);

        /// <summary>
        /// When a connection is passed, the delete can run inside the caller's transaction. Entity
        /// types, when given, keep the properties of logs of other types. The result is a row count.
        /// </summary>
        Task<int> DeleteActivityLogPropertiesForEntity(long entityId, CancellationToken token, SQLiteConnection transaction = null, ICollection<WorkItemEntityType> entityTypes = null);
    }
}
