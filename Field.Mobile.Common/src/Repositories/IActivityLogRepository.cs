/*
 * Declares the async reads and delete for activity logs stored against an entity id, with most
 * calls narrowing results by a collection of work item entity types.
 */
using Field.DTOs.Enums;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using SQLite;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IActivityLogRepository : IRepository<ActivityLog>
    {
        Task<List<ActivityLog>> ReadActivityLogs(long entityId, ICollection<WorkItemEntityType> entityTypes, CancellationToken token);

        Task<List<ActivityLog>> ReadHighlightHistory(long entityId, ICollection<WorkItemEntityType> entityTypes, CancellationToken token);

        Task<ActivityLog> ReadActivityLogById(long id, CancellationToken token);

        /// <summary>
        /// The SQLiteConnection parameter is optional and defaults to null, so callers may leave it
        /// out.
        /// </summary>
        Task<int> DeleteActivityLogsForEntity(long entityId, ICollection<WorkItemEntityType> entityTypes, CancellationToken token, SQLiteConnection transaction = null);
    }
}
