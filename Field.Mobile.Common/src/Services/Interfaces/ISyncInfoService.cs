using Field.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// Handles calls to the SyncInfo table to store and get
    /// syncing information.
    /// </summary>
    public interface ISyncInfoService
    {
        /// <summary>
        /// Gets the most recent <see cref="DateTimeOffset"/> that the given
        /// <paramref name="syncKey"/> was updated.
        /// </summary>
        /// <param name="syncKey"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        Task<DateTimeOffset?> GetLastUpdatedDateTimeForKey(string syncKey, CancellationToken token = default);

        /// <summary>
        /// Handles deciding whether or not to update the sync info,
        /// then updating the value in the database.
        /// </summary>
        /// <param name="syncKey"></param>
        /// <param name="data"></param>
        /// <param name="serverSyncDate"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        Task UpdateSyncInfoForSyncKey(string syncKey, IEnumerable<CreateUpdateDateModelBase> data, DateTimeOffset? serverSyncDate, CancellationToken token = default);

        /// <summary>
        /// Determines whether or not a syncKey is allowed to try
        /// syncing again. If the last sync happened within the threshold,
        /// this will return false.
        /// </summary>
        /// <param name="syncKey"></param>
        /// <param name="syncDelayInSeconds"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        Task<bool> GetCanSyncAgain(string syncKey, int syncDelayInSeconds, CancellationToken token = default);

        /// <summary>
        /// Gets the most recent <see cref="DateTimeOffset"/> related to the given <paramref name="syncKey"/> that a
        /// sync of the item represented by the <paramref name="syncKey"/> occurred on the device.
        /// </summary>
        Task<DateTimeOffset?> GetLastSyncDateTimeForKey(string syncKey, CancellationToken token = default);

        /// <summary>
        /// Gets the most recent <see cref="DateTimeOffset"/> that the given
        /// <paramref name="syncKey"/> was synced to **The Server**.
        /// </summary>
        Task<DateTimeOffset?> GetServerSyncDateTimeForKey(string syncKey, CancellationToken token = default);
    }
}
