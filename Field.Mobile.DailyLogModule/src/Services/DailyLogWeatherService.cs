using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Models;
using WeatherCaptureTime = Field.Models.WeatherCaptureTime;
using Prism.Events;
using Unity;

namespace Field.Mobile.DailyLogModule.Services
{
    /// <summary>
    ///     Service to do work with Weather in the DailyLogModule Module
    /// </summary>
    public class DailyLogWeatherService : BaseDailyLogService, IDailyLogWeatherService
    {
        /// <summary>
        ///     DailyLog Weather Repository
        /// </summary>
        [Dependency]
        public IDailyLogWeatherRepository WeatherRepository { get; set; }

        /// <summary>
        ///     Daily Log Repository
        /// </summary>
        [Dependency]
        public IDailyLogRepository DailyLogRepository { get; set; }

        /// <summary>
        ///     Event Aggregator
        /// </summary>
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        /// <summary>
        ///     Repository For retrieving Captured Weather settings
        /// </summary>
        [Dependency]
        public IDailyLogCapturedWeatherSettingsRepository CapturedWeatherSettingsRepository { get; set; }

        /// <summary>
        ///     Repository for retrieving Captured Weather
        /// </summary>
        [Dependency]
        public IDailyLogCapturedWeatherRepository CapturedWeatherRepository { get; set; }

        /// <summary>
        ///     Repository for retrieving Captured Weather Summary
        /// </summary>
        [Dependency]
        public IDailyLogCapturedWeatherSummaryRepository CapturedWeatherSummaryRepository { get; set; }

        /// <summary>
        ///     Repository for retrieving the Capture Times for Weather logs
        /// </summary>
        [Dependency]
        public IWeatherCaptureTimeRepository WeatherCaptureTimeRepository { get; set; }

        /// <summary>
        ///     Retrieves Weather Observations for the Daily Log Identifier, including Attachments
        /// </summary>
        /// <param name="dailyLogIdentifier">DailyLog Identifier to retrieve Weather Observations for</param>
        /// <param name="ct">Cancellation Token</param>
        /// <param name="withAttachments">Flag to retrieve attachemnts</param>
        /// <returns>Task</returns>
        public async Task<List<DailyLogWeather>> GetChildren(ProjectItemIdentifier dailyLogIdentifier,
            CancellationToken ct,
            bool withAttachments = false)
        {
            // Linking the caller's token with the service-wide Token lets either one stop the
            // read; the linked source is disposed when the block ends.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    // Checked before the repository call so a request that was already cancelled
                    // never touches storage.
                    linkedCts.Token.ThrowIfCancellationRequested();

                    // This empty list is always overwritten by the repository result, so the
                    // method can still return whatever the repository returns, including null.
                    List<DailyLogWeather> weatherObservations = new List<DailyLogWeather>();

                    weatherObservations = await WeatherRepository
                        .ReadWeatherForDailyLogWithUpdateInfo(dailyLogIdentifier, linkedCts.Token, false)
                        .ConfigureAwait(false);

                    // Attachments are fetched only on request, and the null and empty checks keep
                    // a missing result from being enumerated.
                    if (withAttachments && weatherObservations != null && weatherObservations.Any())
                    {
                        foreach (DailyLogWeather observation in weatherObservations)
                        {
                            DailyLogWeather i = observation;
                            // Attachments are loaded one observation at a time, so the cost grows
                            // with the number of observations. This call gets the caller's ct, not
                            // the linked token, so it does not see a cancellation of Token.
                            List<Attachment> s = await GetAttachmentsForDailyLogChildItem(AttachmentEntityType.DailyLogWeather,
                                    observation.Id,
                                    observation.ClientId,
                                    ct)
                                .ConfigureAwait(false);
                            // The repository list is changed in place; i and observation refer to
                            // the same object.
                            i.Attachments = s;
                        }
                    }

                    return weatherObservations;
                }
                catch (OperationCanceledException)
                {
                    // On cancellation callers get an empty list rather than an exception, so
                    // "cancelled" and "no observations" look the same.
                    return new List<DailyLogWeather>();
                }
            }
        }

        /// <summary>
        ///     Retrieves a DailyLogWeather by ClientId
        /// </summary>
        /// <param name="weatherClientId">Weather Client Id</param>
        /// <param name="ct">Cancellation Token</param>
        /// <returns>Task</returns>
        public async Task<DailyLogWeather> GetChild(Guid weatherClientId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    return await WeatherRepository.ReadChildLogByClientId(weatherClientId, linkedCts.Token)
                        .ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // A cancelled lookup returns null, the same as a client id that was not found.
                    return null;
                }
            }
        }


        /// <summary>
        ///     Sends a DailyLogWeather to the server
        /// </summary>
        /// <param name="weatherObservation">DailyLogWeather</param>
        /// <param name="token">Cancellation Token</param>
        /// <returns>Task</returns>
        public async Task SendChild(DailyLogWeather weatherObservation, CancellationToken token = default)
        {
            // A null observation is ignored without an error, so nothing is saved, published or
            // pushed.
            if (weatherObservation == null) return;
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // The entity is flagged for sending before it is saved, so the stored copy
                    // carries the flag the background push picks up.
                    weatherObservation.MarkForSending();
                    // The result count is not checked; the event and the push follow whatever the
                    // upsert returns.
                    int result = await WeatherRepository.Upsert(weatherObservation, linkedCts.Token)
                        .ConfigureAwait(false);
                    // Listeners hear about the post state by ClientId only after the local save
                    // succeeds, so a cancelled or failed save publishes nothing.
                    EventAggregator.GetEvent<PostWeatherObservationEvent>()
                        .Publish(new ClientIdPostStateChanged(true, false, weatherObservation.ClientId));
                    // The push runs after the save so it includes this change.
                    SyncManager.StartBackgroundPush(true);
                }
                catch (OperationCanceledException)
                {
                    // no op
                }
            }
        }

        /// <summary>
        ///     Deletes a weather log from the server
        /// </summary>
        /// <param name="weatherObservation">Weather logg to Delete from the server</param>
        /// <param name="token">Cancellation Token</param>
        /// <returns>Task</returns>
        public async Task DeleteChild(DailyLogWeather weatherObservation, CancellationToken token = default)
        {
            // A null argument is ignored, the same as in SendChild.
            if (weatherObservation == null) return;
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token,
                Token))
            {
                try
                {
                    // The stored record is read again by ClientId and marked for deletion, rather
                    // than the passed instance, so stale fields on the caller's copy are not
                    // written back.
                    DailyLogWeather foundWeather = await WeatherRepository
                        .ReadChildLogByClientId(weatherObservation.ClientId, linkedCts.Token)
                        .ConfigureAwait(false);
                    // If nothing is stored for this ClientId, there is nothing to delete and no
                    // push is started.
                    if (foundWeather != null)
                    {
                        // Deletion is a flag saved through Upsert; the row stays until the
                        // background push handles it.
                        foundWeather.MarkForDeletion();
                        await WeatherRepository.Upsert(foundWeather, linkedCts.Token).ConfigureAwait(false);
                        SyncManager.StartBackgroundPush(true);
                    }
                }
                catch (OperationCanceledException)
                {
                    // no op
                }
            }
        }

        /// <summary>
        /// Gets the captured weather for the given daily log if a daily log Id or ClientID have been provided
        /// </summary>
        /// <param name="dailyLogClientId">Client Id of the daily log</param>
        /// <param name="dailyLogId">Id of the daily log</param>
        /// <param name="ct">CancellationToken</param>
        /// <returns>Empty if there is no daily log with the provided Id or clientid, otherwise the captured weather</returns>
        public async Task<List<DailyLogCapturedWeather>> GetCapturedWeatherForDailyLog(Guid dailyLogClientId,
            long dailyLogId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    // A non-empty ClientId takes priority, and the server Id is used only when
                    // ClientId is Guid.Empty, so a log that exists only locally still resolves by
                    // ClientId.
                    DailyLog dailyLog = dailyLogClientId != Guid.Empty ? await DailyLogRepository.ReadDailyLogByClientId(dailyLogClientId, linkedCts.Token).ConfigureAwait(false) : await DailyLogRepository.ReadDailyLogById(dailyLogId, linkedCts.Token).ConfigureAwait(false);

                    // Captured weather is keyed on the daily log's stored Id, not on the Id passed
                    // in; an unknown log gives an empty list.
                    return dailyLog == null
                        ? new List<DailyLogCapturedWeather>()
                        : await CapturedWeatherRepository.ReadCapturedWeatherForDailyLog(dailyLog.Id,
                                linkedCts.Token)
                            .ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return new List<DailyLogCapturedWeather>();
                }
            }
        }

        /// <summary>
        /// Gets the Captured Weather Settings
        /// </summary>
        /// <param name="dailyLogClientId">Client Id of the daily log</param>
        /// <param name="dailyLogId">Id of the daily log</param>
        /// <param name="ct">CancellationToken</param>
        /// <returns>Captured Weather Settings</returns>
        public async Task<DailyLogCapturedWeatherSettings> GetWeatherCaptureSettingsForDailyLog(Guid dailyLogClientId, long dailyLogId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    // The same ClientId-first lookup as GetCapturedWeatherForDailyLog.
                    DailyLog dailyLog = dailyLogClientId != Guid.Empty ? await DailyLogRepository.ReadDailyLogByClientId(dailyLogClientId, linkedCts.Token).ConfigureAwait(false) : await DailyLogRepository.ReadDailyLogById(dailyLogId, linkedCts.Token).ConfigureAwait(false);

                    // Settings are per project, so they are read through the daily log's
                    // ProjectId; null means no log was found.
                    return dailyLog == null
                        ? null
                        : await CapturedWeatherSettingsRepository.ReadCapturedWeatherSettingsForProject(
                                dailyLog.ProjectId,
                                linkedCts.Token)
                            .ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets the Captured Weather capture times list for the project associated with the daily log
        /// </summary>
        /// <param name="dailyLogClientId">Client Id of the daily log</param>
        /// <param name="dailyLogId">Id of the daily log</param>
        /// <param name="ct">CancellationToken</param>
        /// <returns>List of Capture Times. Empty if no captured weather settings</returns>
        public async Task<List<WeatherCaptureTime>> GetWeatherCaptureTimesForDailyLog(Guid dailyLogClientId, long dailyLogId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    // Same ClientId-first resolution; capture times are looked up by the log's
                    // ProjectId.
                    DailyLog dailyLog = dailyLogClientId != Guid.Empty ? await DailyLogRepository.ReadDailyLogByClientId(dailyLogClientId, linkedCts.Token).ConfigureAwait(false) : await DailyLogRepository.ReadDailyLogById(dailyLogId, linkedCts.Token).ConfigureAwait(false);

                    return dailyLog == null ? new List<WeatherCaptureTime>() : await WeatherCaptureTimeRepository.ReadCaptureTimesForProject(dailyLog.ProjectId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return new List<WeatherCaptureTime>();
                }
            }
        }

        /// <summary>
        /// Gets the captured weather summary for the given daily log id or clientidif a daily log Id or ClientID have been provided
        /// </summary>
        /// <param name="dailyLogClientId">Client Id of the daily log</param>
        /// <param name="dailyLogId">Id of the daily log</param>
        /// <param name="ct">CancellationToken</param>
        /// <returns>Captured WEather Summary. Null if none found</returns>
        public async Task<DailyLogCapturedWeatherSummary> GetCapturedWeatherSummaryForDailyLog(Guid dailyLogClientId,
            long dailyLogId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    // Same ClientId-first resolution; the summary is keyed on the resolved log's
                    // Id.
                    DailyLog dailyLog = dailyLogClientId != Guid.Empty ? await DailyLogRepository.ReadDailyLogByClientId(dailyLogClientId, linkedCts.Token).ConfigureAwait(false) : await DailyLogRepository.ReadDailyLogById(dailyLogId, linkedCts.Token).ConfigureAwait(false);

                    return dailyLog == null
                        ? null
                        : await CapturedWeatherSummaryRepository.ReadCapturedWeatherSummaryForDailyLog(dailyLog.Id,
                                linkedCts.Token)
                            .ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Updates the child logs with the created DailyLogID
        /// </summary>
        /// <param name="dailyLogIdentifier">DailyLog Identifier</param>
        /// <param name="dailyLogId">DailyLog Id</param>
        /// <param name="ct">CancellationToken</param>
        /// <returns>Task</returns>
        public async Task UpdateChildItemsWithDailyLogId(ProjectItemIdentifier dailyLogIdentifier, long dailyLogId, CancellationToken ct)
        {
            // This runs after a daily log gets its Id, so the weather children saved against it
            // get that Id too.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    // This and the UpsertAll call are awaited without ConfigureAwait(false),
                    // unlike the other calls in this service.
                    List<DailyLogWeather> listOfDailyLogWeather = await WeatherRepository.ReadChildLogsForDailyLog(dailyLogIdentifier, linkedCts.Token, false);
                    foreach (DailyLogWeather dailyLogWeather in listOfDailyLogWeather)
                    {
                        dailyLogWeather.DailyLogId = dailyLogId;
                    }
                    // All children are written back in one call after every DailyLogId has been
                    // set.
                    await WeatherRepository.UpsertAll(listOfDailyLogWeather, linkedCts.Token);
                }
                catch (OperationCanceledException)
                {
                    // NO-OP
                }
            }
        }
    }
}
