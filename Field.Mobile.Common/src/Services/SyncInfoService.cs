/*
 * Tracks sync bookkeeping in a repository, looked up by sync key and the current user's global id:
 * when the key was last synced, the newest item update time seen, and the server's sync time. Each
 * method links the caller's token with the service's own Token so that either one can cancel.
 * Cancellation is swallowed, so lookups then return null and updates do nothing. GetCanSyncAgain
 * builds a throttle on the last-sync lookup, and UpdateSyncInfoForSyncKey is the write side that
 * refreshes all three dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Models;
using Unity;

namespace Field.Mobile.Common.Services
{
    public class SyncInfoService : BaseService, ISyncInfoService
    {
        [Dependency]
        public ISyncInfoRepository SyncInfoRepository { get; set; }

        [Dependency]
        public IAppSettingService AppSettingService { get; set; }

        public async Task<bool> GetCanSyncAgain(string syncKey, int syncDelayInSeconds, CancellationToken token = default)
        {
            var lastSyncDate = await GetLastSyncDateTimeForKey(syncKey, token).ConfigureAwait(false);
            // Example: a last sync at 10:00:00 UTC with a 300-second delay allows syncing only
            // after 10:05:00. A missing record, or a cancelled lookup that returns null, also
            // allows it.
            return !lastSyncDate.HasValue || lastSyncDate.Value.AddSeconds(syncDelayInSeconds) < DateTime.UtcNow;
        }

        public async Task<DateTimeOffset?> GetLastSyncDateTimeForKey(string syncKey, CancellationToken token = default)
        {
            try
            {
                using CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
                // Throws at once if either token is already cancelled, so the repository is not
                // queried; the catch below turns that into null.
                cts?.Token.ThrowIfCancellationRequested();

                var syncInfo = await SyncInfoRepository.GetSyncInfoBySyncKeyAndUserId(syncKey, AppSettingService.CurrentUserGlobalUserId, cts.Token).ConfigureAwait(false);

                return syncInfo?.LastSyncDate;
            }
            catch (OperationCanceledException)
            {
                // Eat it.
                return null;
            }
        }

        public async Task<DateTimeOffset?> GetLastUpdatedDateTimeForKey(string syncKey, CancellationToken token = default)
        {
            try
            {
                using CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
                cts?.Token.ThrowIfCancellationRequested();

                var syncInfo = await SyncInfoRepository.GetSyncInfoBySyncKeyAndUserId(syncKey, AppSettingService.CurrentUserGlobalUserId, cts.Token).ConfigureAwait(false);

                return syncInfo?.LastUpdatedDate;
            }
            catch (OperationCanceledException)
            {
                // Eat it.
                return null;
            }
        }

        public async Task<DateTimeOffset?> GetServerSyncDateTimeForKey(string syncKey, CancellationToken token = default)
        {
            try
            {
                using CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
                cts?.Token.ThrowIfCancellationRequested();

                var syncInfo = await SyncInfoRepository.GetSyncInfoBySyncKeyAndUserId(syncKey, AppSettingService.CurrentUserGlobalUserId, cts.Token).ConfigureAwait(false);

                return syncInfo?.ServerSyncDate;
            }
            catch (OperationCanceledException)
            {
                // Eat it.
                return null;
            }
        }

        public async Task UpdateSyncInfoForSyncKey(
            string syncKey, 
            IEnumerable<CreateUpdateDateModelBase> data, 
            DateTimeOffset? serverSyncDate, 
            CancellationToken token = default)
        {
            try
            {
                using CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
                cts?.Token.ThrowIfCancellationRequested();

                var info = await SyncInfoRepository.GetSyncInfoBySyncKeyAndUserId(syncKey, AppSettingService.CurrentUserGlobalUserId, cts.Token).ConfigureAwait(false);
                // This is the newest UpdatedDateTime among the items, so items updated at 09:00
                // and 09:30 give 09:30. When IsNullOrEmpty holds for data or any item is null, the
                // stored value is cleared to null rather than kept.
                DateTimeOffset? latestSyncDate = data.IsNullOrEmpty() || !data.All(x => x != null) ? null : (DateTimeOffset?)data.Max(x => x.UpdatedDateTime);

                // The first sync for this key and user creates the record; otherwise the existing
                // record is overwritten in place.
                if (info == null)
                {
                    info = new SyncInfo()
                    {
                        LastUpdatedDate = latestSyncDate,
                        SyncKey = syncKey,
                        ServerSyncDate = serverSyncDate,
                        UserId = AppSettingService.CurrentUserGlobalUserId,
                        LastSyncDate = DateTime.UtcNow
                    };
                }
                else
                {
                    info.LastUpdatedDate = latestSyncDate;
                    // LastSyncDate is stamped with the current time on every call, even when no
                    // items came in, which restarts the GetCanSyncAgain delay.
                    info.LastSyncDate = DateTime.UtcNow;
                    info.ServerSyncDate = serverSyncDate;
                }

                // A cancellation during the upsert is swallowed too, so the caller cannot tell
                // whether the record was written.
                await SyncInfoRepository.Upsert(info, cts.Token);
            }
            catch (OperationCanceledException)
            {
                // Eat it.
            }
        }
    }
}
