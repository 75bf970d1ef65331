/*
 * Pulls the list of captured weather entries for one daily log and merges them into local storage.
 * Pull checks the identifier, fetches a list of DTOs from the endpoint built for it, maps each one
 * to the model and merges the whole list under the log's item id. Only after that merge does it
 * publish a success event with the CapturedWeather key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.DailyLogModule.Sync.Interfaces;
using Field.Models;
using Unity;

namespace Field.Mobile.DailyLogModule.Sync.Processors
{
    public class DailyLogCapturedWeatherSyncProcessor : BaseSyncProcessor<IDailyLogCapturedWeatherRepository, DailyLogCapturedWeather>, IDailyLogCapturedWeatherSyncProcessor
    {

        [Dependency]
        public IDailyLogCapturedWeatherRepository CapturedWeatherRepository { get; set; }
        [Dependency]
        public IDailyLogRepository DailyLogRepository { get; set; }

		public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
		{
			ProjectItemIdentifier projectItem = (ProjectItemIdentifier) identifier;
			// An empty identifier only logs and returns, with no fetch and no event.
			if (!projectItem.IsEmpty())
			{
				var requestUri = GetRequestUri(projectItem);

				var response = await TryFetchRemoteEntities<List<DailyLogCapturedWeatherDto>>(requestUri, "dailylogcapturedweather", AppSettingService.SyncDelay.DailyLogsCapturedWeatherSyncDelaySeconds, token, userRequested);
				var retrievedWeatherDtos = response.Result;
				// A null list stops the pull; an empty list still goes on to merge and publish.
				if (retrievedWeatherDtos == null)
				{
					Logger.Log("Not merging results from Daily Logs Captured Weather fetch since exception was thrown");
					return;
				}

				// ToList runs the mapping once, so the repository gets a complete list and not a
				// lazy query.
				var retrievedWeather = retrievedWeatherDtos.Select(i => DailyLogCapturedWeather.MapFromDto(i)).ToList();
				await CapturedWeatherRepository.MergeCapturedWeatherForDailyLog(projectItem.ItemId, retrievedWeather, token).ConfigureAwait(false);

				EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.CapturedWeather));
			}
			else
			{
				Logger.Log("[DAILYLOGCAPTUREDWEATHER.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");
			}
		}

        protected override string GetRequestUri(object identifier) => GetRequestUri((ProjectItemIdentifier)identifier);

        private string GetRequestUri(ProjectItemIdentifier projectItem) => RequestUriBuilder.BuildEndpoint(projectItem, "dailylogcapturedweather");

    }
}
