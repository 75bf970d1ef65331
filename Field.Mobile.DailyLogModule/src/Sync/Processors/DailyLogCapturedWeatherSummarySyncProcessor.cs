/*
 * Pulls the captured weather summary of one daily log from the server and merges it into local
 * storage. Pull resolves the identifier to an endpoint, fetches a single summary DTO, maps it to
 * the model and stores it under the log's item id. Only then does it announce success for the
 * CapturedWeatherSummary key, so listeners hear only of syncs that reached the repository.
 */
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
    public class DailyLogCapturedWeatherSummarySyncProcessor : BaseSyncProcessor<IDailyLogCapturedWeatherSummaryRepository, DailyLogCapturedWeatherSummary>, IDailyLogCapturedWeatherSummarySyncProcessor
    {

        [Dependency]
        public IDailyLogCapturedWeatherSummaryRepository WeatherSummaryRepository { get; set; }
        [Dependency]
        public IDailyLogRepository DailyLogRepository { get; set; }

		public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
		{
			// A direct cast, so an identifier of any other type throws here instead of being
			// skipped.
			ProjectItemIdentifier projectItem = (ProjectItemIdentifier) identifier;
			if (!projectItem.IsEmpty())
			{
				var requestUri = GetRequestUri(projectItem);

				var response = await TryFetchRemoteEntities<DailyLogCapturedWeatherSummaryDto>(requestUri, "dailylogcapturedweathersummary", AppSettingService.SyncDelay.DailyLogsCapturedWeatherSyncDelaySeconds, token, userRequested);
				var retrievedWeatherSummaryDto = response.Result;
				// A null result ends the pull before merging or publishing, so local data stays as
				// it was.
				if (retrievedWeatherSummaryDto == null)
				{
					Logger.Log("Not merging results from Daily Logs Captured Weather Summary fetch since exception was thrown");
					return;
				}

                var retrievedWeather = DailyLogCapturedWeatherSummary.MapFromDto(retrievedWeatherSummaryDto);
				// ConfigureAwait(false) lets the event below publish off the calling context.
				await WeatherSummaryRepository.MergeCapturedWeatherSummaryForDailyLog(projectItem.ItemId, retrievedWeather, token).ConfigureAwait(false);

				EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.CapturedWeatherSummary));
			}
			else
			{
				Logger.Log("[DAILYLOGCAPTUREDWEATHERSUMMARY.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");
			}
		}

        /// <summary>
        /// Bridges the base class's object-typed hook to the typed overload, using the same
        /// resource name as the fetch.
        /// </summary>
        protected override string GetRequestUri(object identifier) => GetRequestUri((ProjectItemIdentifier)identifier);

        private string GetRequestUri(ProjectItemIdentifier projectItem) => RequestUriBuilder.BuildEndpoint(projectItem, "dailylogcapturedweathersummary");

    }
}
