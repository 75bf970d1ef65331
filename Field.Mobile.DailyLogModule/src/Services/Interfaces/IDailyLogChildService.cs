using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;
using Field.Models;

namespace Field.Mobile.DailyLogModule.Services.Interfaces
{
    /// <summary>
    /// Common contract for entries owned by one daily log. Children are looked up by the parent's
    /// ProjectItemIdentifier because a log created offline has only a client id until it syncs.
    /// </summary>
    public interface IDailyLogChildService<T>
    {
        /// <summary>
        /// Finds DailyLog Child entries (ie: Activities / Work / Equipment / Weather) by the parent daily log identifier
        /// </summary>
        Task<List<T>> GetChildren(ProjectItemIdentifier dailyLogIdentifier, CancellationToken ct, bool withAttachments = false);

        /// <summary>
        /// Finds DailyLog Child entry by its Id
        /// </summary>
        Task<T> GetChild(Guid childClientId, CancellationToken ct);

        /// <summary>
        /// Sends DailyLog Child to database (local database or server), depending on network connectivity.
        /// Also starts a sync engine, if internet is available
        /// </summary>
        Task SendChild(T child, CancellationToken token = new CancellationToken());

        /// <summary>
        /// Deletes DailyLog Child with specified clientId (and removes it from the DailyLogChild table)
        /// </summary>
        Task DeleteChild(T child, CancellationToken token = new CancellationToken());
        
        /// <summary>
        /// Updates Daily Log Id for Child items, based on the parent daily log identifier, supplied. This is called
        /// after a SyncEngine synchronizes a daily log to the server
        /// </summary>
        Task UpdateChildItemsWithDailyLogId(ProjectItemIdentifier dailyLogIdentifier, long dailyLogId, CancellationToken ct);
    }
}
