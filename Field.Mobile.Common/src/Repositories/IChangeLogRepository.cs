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
    /// Stores the change log for an entity.
    /// </summary>
    public interface IChangeLogRepository : IRepository<ChangeLog>
    {
        Task<List<ChangeLog>> ReadChangeLogs(long entityId, CancellationToken token);

        /// <summary>
        /// The optional connection lets this join a caller's transaction; entity types, when given,
        /// keep the change logs of logs of other types. Returns rows removed.
        /// </summary>
        Task<int> DeleteChangeLogs(long entityId, CancellationToken token, SQLiteConnection transaction = null, ICollection<WorkItemEntityType> entityTypes = null);
    }
}
