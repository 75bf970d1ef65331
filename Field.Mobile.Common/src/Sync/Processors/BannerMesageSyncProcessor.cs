/*
 * Pulls banner messages from the bannerMessages endpoint, throttled by the configured banner
 * delay, and stores them in the local banner repository. Local banners are read first so each
 * incoming banner can take the dismissal flag of the stored banner with the same Id before
 * SimpleMerge runs. A completed merge is announced with a SyncSuccessfulEvent keyed by
 * SyncKey.Banners.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs.BannerMessages;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Models.Banner;

namespace Field.Mobile.Common.Sync.Processors
{
    public class BannerMesageSyncProcessor : BaseSyncProcessor<IBannerMessageRepository, BannerMessage>
    , IBannerMessageSyncProcessor
    {

        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            var localBanners = await Repository.ReadAll(token)
                .ConfigureAwait(false);

            // The identifier is ignored, and the request URI doubles as the throttling and
            // sync-info key.
            var requestUri = GetRequestUri(null);

            var remoteBanners = await TryFetchRemoteEntities<List<BannerMessageDto>> (requestUri, "bannerMessage", AppSettingService.SyncDelay.BannerMessagesSyncDelaySeconds , token, userRequested)
                .ConfigureAwait(false);
            // A null Result covers each refused or failed fetch, whether the cause is no
            // connection, an unmet delay, demo mode, an HTTP error, a null response or an
            // exception.
            if (remoteBanners.Result == null)
            {
                Logger.Log("Not merging results from Banners fetch since none were returned");
                return;
            }

            var remoteItems = remoteBanners.Result
                .Select(remote =>
                {
                    var banner = TeamMapper.Instance.Map<BannerMessage>(remote);
                    var local = localBanners.FirstOrDefault(x => x.Id == banner.Id);
                    if (local != null)
                    {
                        // The server copy replaces the stored one, so without this a dismissal
                        // would be lost on every pull; banners not yet stored keep the mapped
                        // value.
                        banner.IsDismissed = local.IsDismissed;
                    }
                    return banner;
                })
                .ToList();

            var mergeResultMsg = await Repository
                .SimpleMerge(remoteItems, token)
                .ConfigureAwait(false);
            Logger.Log(mergeResultMsg);

            EventAggregator.GetEvent<SyncSuccessfulEvent<BannerMessage>>().Publish(SyncKey.Banners);
        }

        protected override string GetRequestUri(object identifier)
        {
            return RequestUriBuilder.BuildEndpoint("bannerMessages");
        }
    }
}
