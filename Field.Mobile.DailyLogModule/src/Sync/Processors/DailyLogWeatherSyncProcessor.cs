/*
 * Synchronises daily log weather observations and their attachments between the local repositories
 * and the server's "dailylogweather" endpoints. Pulls fetch either every observation for a project
 * item or a single one, merge them locally, reconcile their attachments and publish success events
 * for the Weather and Attachments keys. Pushes run under a push lock: first they give orphaned
 * records their parent daily log's server Id, then they send new records as batched POSTs, updated
 * records as individual PUTs and deletions as DELETEs, grouped by daily log. Server outcomes are
 * written back through the weather, team-error and attachment repositories, and post-state events
 * are published for the UI.
 */
using Common.Events;
using Field.DTOs;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.Sync.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using DTOEnums = Field.DTOs.Enums;

namespace Field.Mobile.DailyLogModule.Sync.Processors
{
    public class DailyLogWeatherSyncProcessor
        : BaseSyncProcessor<IDailyLogWeatherRepository, DailyLogWeather>, IDailyLogWeatherSyncProcessor
    {
        #region Properties

        /// <summary>
        /// Unity fills these [Dependency] properties after construction, so they are null inside
        /// the constructor and only usable once the container has resolved the processor.
        /// </summary>
        [Dependency]
        public IDailyLogWeatherRepository WeatherRepository { get; set; }

        [Dependency]
        public IDailyLogRepository DailyLogRepository { get; set; }

        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        [Dependency]
        public ISyncManager SyncManager { get; set; }

        #endregion

        #region Pull Functions
        /// <summary>
        /// The identifier must be a ProjectItemIdentifier or the cast throws. An empty identifier
        /// is logged and skipped without a fetch.
        /// </summary>
        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            var projectItem = (ProjectItemIdentifier)identifier;

            if (!projectItem.IsEmpty())
            {
                var requestUri = GetRequestUri(projectItem);

                var response = await TryFetchRemoteEntities<List<DailyLogWeatherDto>>(requestUri, "dailylogweather",
                    AppSettingService.SyncDelay.DailyLogsWeatherSyncDelaySeconds, token, userRequested);
                // A null Result is treated as a failed fetch, and nothing is merged.
                var result = response.Result;

                if (result == null)
                {
                    Logger.Log("Not merging results from Daily Logs Weather fetch since exception was thrown");
                    return;
                }

                //Create list from results
                var retrievedWeather = result.Select(i => DailyLogWeather.MapFromDto(i)).ToList();

                //Merge child entities
                await WeatherRepository.MergeWeatherForDailyLog(projectItem, retrievedWeather, token)
                                       .ConfigureAwait(false);

                //Merge attachments list for client ids
                foreach (var weather in result)
                {
                    // Attachments are reconciled per observation from the raw DTO after the bulk
                    // merge. UpdateAttachmentEntityIds then stamps the server Id and DailyLogId
                    // onto any of that observation's attachments that are still pending send.
                    string mergeResultMsg = await MergeAttachments(weather.Attachments, DailyLogWeather.MapFromDto(weather), token);

                    await UpdateAttachmentEntityIds(weather.ClientId, weather.Id, weather.DailyLogId, token).ConfigureAwait(false);

                    Logger.Log(mergeResultMsg);
                }

                // The Weather event is published before the Attachments event, and both are
                // published only when the fetch returned a result.
                EventAggregator
                    .GetEvent<DailyLogSyncSuccessfulEvent>()
                    .Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.Weather));

                EventAggregator
                    .GetEvent<DailyLogSyncSuccessfulEvent>()
                    .Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.Attachments));
            }
            else
            {
                Logger.Log("[DAILYLOGWEATHER.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");
            }
        }

        /// <summary>
        /// The base class supplies an untyped identifier, which is cast and forwarded to the typed
        /// overload below.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            return GetRequestUri((ProjectItemIdentifier)identifier);
        }

        private string GetRequestUri(ProjectItemIdentifier projectItem)
        {
            return RequestUriBuilder.BuildEndpoint(projectItem, "dailylogweather");
        }

        /// <summary>
        /// Only records the server already knows are pulled: not null, a nonzero Id, and not
        /// waiting to be deleted locally.
        /// </summary>
        public async Task PullItem(DailyLogWeather item, bool userRequested, CancellationToken token)
        {
            if (item != null && item.Id != 0 && !item.IsPendingDelete)
            {
                //DailyLogWeatherDto can not support navigation properties, need to build projectitemidentifier manually
                var dailyLog = await DailyLogRepository.ReadDailyLogById(item.DailyLogId, token)
                                                       .ConfigureAwait(false);
                if (dailyLog != null)
                {
                    // The endpoint needs the parent daily log's project identifiers, so the log is
                    // loaded by DailyLogId. If it is missing, nothing is fetched.
                    var projectItem = new ProjectItemIdentifier(dailyLog);
                    var requestUri = GetRequestUri(projectItem);

                    // Addresses a single record. For example, if the builder returns
                    // ".../dailylogweather" and item.Id is 42, the request goes to
                    // ".../dailylogweather/42".
                    requestUri = requestUri + $"/{item.Id}";

                    var response = await TryFetchRemoteEntities<DailyLogWeatherDto>(requestUri, "dailylogweather",
                                                                                    AppSettingService.SyncDelay.DailyLogsWeatherSyncDelaySeconds,
                                                                                    token, userRequested)
                                                                                .ConfigureAwait(false);
                    var result = response.Result;

                    if (result == null)
                    {
                        Logger.Log("[DAILYLOGWEATHER.PullItem]: Not merging result from Daily Log individual weather fetch since exception was thrown");
                        return;
                    }

                    var newWeather = DailyLogWeather.MapFromDto(result);
                    // The server copy replaces or inserts the local record before its attachments
                    // are merged against that same mapped instance.
                    await WeatherRepository.Upsert(newWeather, token).ConfigureAwait(false);

                    //Merge attachments list for client ids
                    string mergeResultMsg = await MergeAttachments(result.Attachments, newWeather, token).ConfigureAwait(false);
                    Logger.Log(mergeResultMsg);

                    EventAggregator
                        .GetEvent<DailyLogSyncSuccessfulEvent>()
                        .Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.Weather));

                    Logger.Log($"Finished merge for DailyLog weather {result}");

                    EventAggregator
                        .GetEvent<DailyLogSyncSuccessfulEvent>()
                        .Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.Attachments));
                }
                else
                {
                    Logger.Log($"[DAILYLOGWEATHER.PullItem]: DailyLog with Id {item.DailyLogId} was not found, cannot pull weather");
                }
            }
            else
            {
                Logger.Log($"[DAILYLOGWEATHER.PullItem]: DailyLogWeather is null or has Id of 0, cannot pull weather");
            }
        }

        /// <summary>
        /// Merges the server's attachment list for one observation with the local attachments
        /// stored under AttachmentEntityType.DailyLogWeather for that observation. It returns the
        /// repository's merge summary, which callers log.
        /// </summary>
        private async Task<string> MergeAttachments(IEnumerable<AttachmentDto> attachmentDtos,
                                                    DailyLogWeather weather,
                                                    CancellationToken token)
        {
            // WorkItemEntityType.Default is used because the attachments are looked up by
            // AttachmentEntityType.DailyLogWeather, not by work item type.
            var identifier = new ProjectItemIdentifier(weather.Id, weather.ClientId, DTOEnums.WorkItemEntityType.Default);

            // Local attachments are looked up by the observation's Id and ClientId together with
            // the DailyLogWeather attachment type.
            var localList = await AttachmentRepository.ReadAttachments(identifier, AttachmentEntityType.DailyLogWeather, token)
                                                      .ConfigureAwait(false);

            //Merge attachments list for client ids
            var attachments = attachmentDtos?.Select(x => Attachment.MapFromDto(x, weather.ClientId)).ToList()
                               ?? new List<Attachment>();

            // A null DTO list arrives here as an empty list rather than null. Each mapped
            // attachment is tied to the observation's ClientId.
            var mergeResultMsg = await AttachmentRepository.SimpleMerge(localList, attachments, token)
                                                           .ConfigureAwait(false);
            return mergeResultMsg;
        }
        #endregion Pull Functions

        #region Push Functions

        /// <summary>
        /// True when at least one weather record is waiting to be sent.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            var dirtyUploadedFiles = await WeatherRepository.GetAllRecordsPendingSend(token);
            return dirtyUploadedFiles.Any();
        }

        /// <summary>
        /// Pending-send records are listed first, followed by records whose last send failed.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingWeather = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var erroredWeather = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);

            var syncingDailyLogs = pendingWeather.Select(CreateSyncingEntityFromWeather).ToList();
            syncingDailyLogs.AddRange(erroredWeather.Select(CreateSyncingEntityFromWeather));
            return syncingDailyLogs;
        }

        /// <summary>
        /// Each record is described for the sync status list by its Note and linked to its parent
        /// as a DailyLog work item, through both the parent's server Id and its client Id.
        /// </summary>
        private SyncingEntity CreateSyncingEntityFromWeather(DailyLogWeather weather)
        {
            return new SyncingEntity(weather, weather.Id, weather.Note, SyncableEntityType.DailyLogWeather,
                                     weather.DailyLogId, weather.DailyLogClientId, DTOEnums.WorkItemEntityType.DailyLog, weather.EnterpriseId);
        }

        /// <summary>
        /// When another push already holds the lock, the request returns Skipped straight away
        /// instead of waiting. Otherwise StartPushAsync runs wrapped by ReleasePushLockOnException.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            var pushLockObtained = TryGetPushLock();
            if (pushLockObtained)
            {
                return await ReleasePushLockOnException(() => StartPushAsync(token)).ConfigureAwait(false);
           }
            return FinishPush(PushResultType.Skipped, "[DAILYLOGWEATHER.PUSH] Push already running. Ignoring new push request.");
        }

        /// <summary>
        /// Weather records created before their daily log reached the server have DailyLogId 0.
        /// They are grouped by the parent's client Id, so each daily log is read only once.
        /// </summary>
        public async Task ResolveChildrenWithMissingDailyLogIds(CancellationToken token)
        {
            var childrenWithNoDailyLogIds = await WeatherRepository.GetAllRecordsWithoutADailyLogId(token);
            var groupedByDailyLog = childrenWithNoDailyLogIds?.GroupBy(x => x.DailyLogClientId)
                                                              .Select(grp => grp).ToList();
            if (groupedByDailyLog != null && groupedByDailyLog.Count > 0)
            {
                foreach (var weatherLogGroup in groupedByDailyLog)
                {
                    var dailyLog = await DailyLogRepository.ReadDailyLogByClientId(weatherLogGroup.Key, token)
                                                           .ConfigureAwait(false);

                    // A parent that is missing locally or still has Id 0 has not been synced, so
                    // its group is left alone for a later push.
                    if (dailyLog == null || dailyLog.Id == 0)
                    {
                        Logger.Log($"[DAILYLOG_WEATHER.RESOLVEMISSINGID] Can't rectify children for Daily Log {weatherLogGroup.Key}");
                        continue;
                    }

                    Logger.Log($"[DAILYLOG_WEATHER.RESOLVEMISSINGID] Rectifying {weatherLogGroup.Count()} weather logs for daily log {dailyLog.Title}");
                    foreach (var weatherLog in weatherLogGroup)
                    {
                        // Only DailyLogId is changed, and the whole group is saved in a single
                        // UpsertAll.
                        weatherLog.DailyLogId = dailyLog.Id;
                    }

                    await WeatherRepository.UpsertAll(weatherLogGroup.ToList(), token);
                }
            }
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[DAILYLOGWEATHER.PUSH] Push starting...");
            // This runs before the dirty records are read, so observations that just received a
            // DailyLogId pass the "new" filter below in the same push.
            await ResolveChildrenWithMissingDailyLogIds(token);

            var dirtyWeatherObservations = await WeatherRepository.GetAllRecordsPendingSend(token)
                                                                  .ConfigureAwait(false);

            if (!dirtyWeatherObservations.Any())
            {
                return FinishPush(PushResultType.Skipped, "[DAILYLOGWEATHER.PUSH] No dirty records to push");
            }

            // Connectivity is checked only after there is known work. The check ignores the push
            // token.
            var isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);

            if (!isOnline)
            {
                return FinishPush(PushResultType.Skipped, "[DAILYLOGWEATHER.PUSH] Offline. Push aborted.");
            }

            // Three disjoint subsets are pushed in a fixed order. New means Id 0, not deleted and
            // with a parent Id. Updated means Id nonzero and not deleted. Deleted means pending
            // delete, whatever the Id. A never-sent record whose parent still has DailyLogId 0
            // falls in none of them and waits for a later push.
            try
            {
                //New Weather Observations - Batch by Daily Log Id
                string newWorkLogsError = await PushNewWeatherObservationsAsync(dirtyWeatherObservations
                                                                               .Where(x => x.Id == 0 && !x.IsPendingDelete && x.DailyLogId != 0)
                                                                               .ToList(), token);

                //Updated Weather Observations - Batch by Daily Log Id
                string updatedWorkLogsError = await PushUpdatedWeatherObservationsAsync(dirtyWeatherObservations
                                                                                       .Where(x => x.Id != 0 && !x.IsPendingDelete)
                                                                                       .ToList(), token);

                //Deleted Weather Observation - Batched by Daily Log Id
                string deletedWorkLogsError = await DeleteWeatherObservationsAsync(dirtyWeatherObservations
                                                                                  .Where(x => x.IsPendingDelete)
                                                                                  .ToList(), token);


                // Each helper returns null on success or a message for a missing daily log. For
                // example, if the update step returns "X" and the delete step returns "Y", the
                // push reports "X".
                if (newWorkLogsError == null && updatedWorkLogsError == null && deletedWorkLogsError == null)
                {
                    return FinishPush(PushResultType.Success, "[DAILYLOGWEATHER.PUSH] Push Complete!");
                }

                return FinishPush(PushResultType.Error, newWorkLogsError ?? updatedWorkLogsError ?? deletedWorkLogsError);
            }
            catch (OperationCanceledException e)
            {
                // A cancellation is reported as an error but is not passed to LogException. The
                // post-state event carries Guid.Empty because no single record is known.
                EventAggregator.GetEvent<PostWeatherObservationEvent>().Publish(new ClientIdPostStateChanged(false, true, Guid.Empty));
                return FinishPush(PushResultType.Error, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);
                EventAggregator.GetEvent<PostWeatherObservationEvent>().Publish(new ClientIdPostStateChanged(false, true, Guid.Empty));
                return FinishPush(PushResultType.Error, e.Message);
            }
        }

        /// <summary>
        /// New observations are POSTed as one batch per daily log. A missing daily log returns its
        /// message at once, and any groups after it are not attempted in this run.
        /// </summary>
        private async Task<string> PushNewWeatherObservationsAsync(List<DailyLogWeather> weatherObservations, CancellationToken token)
        {
            var groupedByDailyLog = weatherObservations.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();
            foreach (var weatherGroup in groupedByDailyLog)
            {
                var dailyLog = await DailyLogRepository.ReadDailyLogById(weatherGroup.Key, token);

                if (dailyLog == null)
                {
                    return $"[DAILYLOGWEATHER.PUSHNEW] Can't build a project item identifier for Daily Log {weatherGroup.Key}";
                }

                var dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                var requestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogweather");
                var weatherDtos = weatherGroup.Select(x => DailyLogWeather.MapToDto(x)).ToList();

                Logger.Log($"[DAILYLOGWEATHER.PUSHNEW] Posting {weatherDtos.Count} weather observations for daily log {dailyLog.Title}");

                try
                {
                    // The response holds one MobileResponse per posted DTO. Each one is processed
                    // independently, so some records can succeed while others fail.
                    var results = await RestService.Post<List<DailyLogWeatherDto>, List<MobileResponse<DailyLogWeatherDto>>>(requestUri, weatherDtos, token).ConfigureAwait(false);


                    foreach (var result in results)
                    {
                        if (result.Result != null)
                        {
                            // The server has just assigned Ids, so pending attachments of this
                            // observation get its new Id and DailyLogId before the result is
                            // recorded.
                            await UpdateAttachmentEntityIds(result.Result.ClientId, result.Result.Id, result.Result.DailyLogId, token).ConfigureAwait(false);
                        }

                        await ProcessPushResult(result, "posting", token);
                    }
                }
                catch (ServerErrorException)
                {
                    // A server error fails the whole batch, so every DTO in it is marked as failed
                    // to send, each with its own team error.
                    foreach (var weatherDto in weatherDtos)
                    {
                        await ProcessServerError(weatherDto, token);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Updates are sent one PUT per record at base URI + "/{Id}". A server error on one record
        /// is recorded, and the remaining records are still sent.
        /// </summary>
        private async Task<string> PushUpdatedWeatherObservationsAsync(List<DailyLogWeather> weatherObservations, CancellationToken token)
        {
            var groupedByDailyLog = weatherObservations.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();
            foreach (var weatherGroup in groupedByDailyLog)
            {
                var dailyLog = await DailyLogRepository.ReadDailyLogById(weatherGroup.Key, token);

                if (dailyLog == null)
                {
                    return $"[DAILYLOGWEATHER.PUSHUPDATES] Can't build a project item identifier for Daily Log {weatherGroup.Key}";
                }

                var dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                var baseRequestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogweather");

                Logger.Log($"[DAILYLOGWEATHER.PUSHUPDATES] Putting {weatherGroup.Count()} weather observations for daily log {dailyLog.Title}");

                foreach (var weather in weatherGroup)
                {
                    var weatherDto = DailyLogWeather.MapToDto(weather);

                    try
                    {
                        var requestUri = baseRequestUri + $"/{weather.Id}";
                        var updateResult = await RestService.Put<DailyLogWeatherDto, MobileResponse<DailyLogWeatherDto>>(requestUri, weatherDto, token);
                        await ProcessUpdateResult(updateResult, weather, "Update Weather Observations", token).ConfigureAwait(false);
                    }
                    catch (ServerErrorException)
                    {
                        await ProcessServerError(weatherDto, token);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// For each pending deletion, the local record is marked deleted through UpdateFromServer
        /// unless the server call throws ServerErrorException. In that case the record stays
        /// pending so a later push can retry it.
        /// </summary>
        private async Task<string> DeleteWeatherObservationsAsync(List<DailyLogWeather> weatherObservations, CancellationToken token)
        {
            var groupedByDailyLog = weatherObservations.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();

            foreach (var weatherGroup in groupedByDailyLog)
            {
                var dailyLog = await DailyLogRepository.ReadDailyLogById(weatherGroup.Key, token)
                                                       .ConfigureAwait(false);
                if (dailyLog == null)
                {
                    return $"[DAILYLOGWEATHER.DELETE] Can't build a project item identifier for Daily Log {weatherGroup.Key}";
                }

                var dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                var baseRequestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogweather");

                Logger.Log($"[DAILYLOGWEATHER.DELETE] Deleting {weatherGroup.Count()} weather observations for daily log {dailyLog.Title}");

                foreach (var weather in weatherGroup)
                {
                    var shouldDelete = true;

                    // A record with Id 0 never reached the server, so no request is made and it is
                    // only resolved locally.
                    if (weather.Id != 0)
                    {
                        try
                        {
                            var requestUri = baseRequestUri + $"/{weather.Id}";
                            var deleteResult = await RestService.Delete<MobileResponse<object>>(requestUri, token);

                            // Any error other than "Not Found" is only logged, and the local
                            // record is still marked as deleted.
                            if (deleteResult.HasError && !deleteResult.ErrorMessage.Contains("Not Found"))
                            {
                                Logger.Log($"[DAILYLOGWEATHER.DELETE] Error while deleting {weather}: {deleteResult.ErrorMessage}");
                            }
                        }
                        catch (ServerErrorException)
                        {
                            shouldDelete = false;
                            Logger.Log($"[DAILYLOGWEATHER.DELETE] Server Error while deleting {weather}");
                        }
                    }

                    if (shouldDelete)
                    {
                        Logger.Log($"[DAILYLOGWEATHER.DELETE] Updating {weather} as deleted");
                        await WeatherRepository.UpdateFromServer(weather, token)
                                               .ConfigureAwait(false);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Directs a single POST response to the success or the error handling, depending on
        /// HasError.
        /// </summary>
        private async Task ProcessPushResult(MobileResponse<DailyLogWeatherDto> result, string action, CancellationToken token)
        {
            if (!result.HasError)
            {
                await ProcessPushSuccess(result.Result, token);
            }
            else
            {
                await ProcessPushError(result, action, token);
            }
        }

        private async Task ProcessPushSuccess(DailyLogWeatherDto weatherResult, CancellationToken token)
        {
            Logger.Log($"[DAILYLOGWEATHER.PUSH] Updating {weatherResult} as sent");

            // The server's copy, which includes its assigned Id, overwrites the local record. That
            // record's stored team errors are then cleared.
            var sentWeatherObservation = DailyLogWeather.MapFromDto(weatherResult);

            await WeatherRepository.UpdateFromServer(sentWeatherObservation, token)
                                   .ConfigureAwait(false);

            await TeamErrorRepository.DeleteItemTeamErrors(sentWeatherObservation.ClientId, token)
                                     .ConfigureAwait(false);

            // In this class, the second ClientIdPostStateChanged argument is false on success
            // paths and true on every failure path.
            EventAggregator.GetEvent<PostWeatherObservationEvent>().Publish(new ClientIdPostStateChanged(false, false, sentWeatherObservation.ClientId));
        }

        private async Task ProcessPushError(MobileResponse<DailyLogWeatherDto> result, string action, CancellationToken token)
        {
            Logger.Log("[DAILYLOGWEATHER.PUSH] Errors from " + action);

            // When the server returned team errors, the ItemClientId of the first error decides
            // which local record is marked as failed to send. All the errors are stored.
            var errors = result.TeamErrors?.Select(TeamError.MapFromDto).ToList();

            // If the response has no team errors, no record is marked as failed. The event below
            // still fires with Guid.Empty.
            var relatedWeatherClientId = Guid.Empty;
            if (errors != null && errors.Any())
            {
                relatedWeatherClientId = errors.First().ItemClientId;

                await WeatherRepository.UpdateFailedToSend(relatedWeatherClientId, token).ConfigureAwait(false);
                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }

            // A telemetry event is recorded for every push error, whether or not team errors came
            // back.
            DralaRix.Telemetry.Telemetry.TrackEvent("DailyLogModule",
                                                            nameof(DailyLogWeatherSyncProcessor),
                                                            "PushError");

            EventAggregator.GetEvent<PostWeatherObservationEvent>().Publish(new ClientIdPostStateChanged(false, true, relatedWeatherClientId));
        }

        /// <summary>
        /// PUT responses differ from POST responses in one case: "Not Found" means the record no
        /// longer exists on the server, so it is deleted locally instead of being flagged as an
        /// error.
        /// </summary>
        private async Task ProcessUpdateResult(MobileResponse<DailyLogWeatherDto> result, DailyLogWeather updatedWeather, string action, CancellationToken token)
        {
            if (!result.HasError)
            {
                await ProcessPushSuccess(result.Result, token);
            }
            else if (result.ErrorMessage.Contains("Not Found"))
            {
                await ProcessNotFoundError(updatedWeather, token);
            }
            else
            {
                await ProcessPushError(result, action, token);
            }
        }

        /// <summary>
        /// Gives this observation's pending attachments the server identifiers of both the daily
        /// log and the weather record, stored as strings, so they can be uploaded against their
        /// parent.
        /// </summary>
        private async Task UpdateAttachmentEntityIds(Guid? entityClientId, long entityId, long dailyLogId, CancellationToken token)
        {
            // A DTO without a ClientId cannot be linked to local attachments, so nothing happens.
            if (!entityClientId.HasValue) return;

            var pendingAttachments = await AttachmentRepository.GetAllAttachmentsPendingSendByItemClientId(entityClientId.Value, AttachmentEntityType.DailyLogWeather, token).ConfigureAwait(false);

            if (pendingAttachments != null)
            {
                foreach (var pendingAttachment in pendingAttachments)
                {
                    pendingAttachment.SetEntityIdentifiers(new Dictionary<AttachmentEntityType, string>
                    {
                        { AttachmentEntityType.DailyLog, dailyLogId.ToString() },
                        { AttachmentEntityType.DailyLogWeather, entityId.ToString() }
                    });
                }

                // A background push starts whenever the repository returned a list, even an empty
                // one.
                await AttachmentRepository.UpsertAll(pendingAttachments, token).ConfigureAwait(false);
                SyncManager.StartBackgroundPush(true);
            }
        }

        /// <summary>
        /// Unlike the success path, this removes the record with Delete rather than updating it
        /// from a server copy. Its team errors are also cleared.
        /// </summary>
        private async Task ProcessNotFoundError(DailyLogWeather deletedWeather, CancellationToken token)
        {
            Logger.Log($"[DAILYLOGWEATHER.PUSH] Updating {deletedWeather} as deleted");

            await WeatherRepository.Delete(deletedWeather, token);
            await TeamErrorRepository.DeleteItemTeamErrors(deletedWeather.ClientId, token).ConfigureAwait(false);
            EventAggregator.GetEvent<PostWeatherObservationEvent>().Publish(new ClientIdPostStateChanged(false, false, deletedWeather.ClientId));
        }

        /// <summary>
        /// The DTO must carry a ClientId, because reading .Value on a null Guid? throws
        /// InvalidOperationException.
        /// </summary>
        private async Task ProcessServerError(DailyLogWeatherDto weatherDto, CancellationToken token)
        {
            Logger.Log("[DAILYLOGWEATHER.PUSH] Server Error");

            var workLogClientId = weatherDto.ClientId.Value;
            await WeatherRepository.UpdateFailedToSend(workLogClientId, token).ConfigureAwait(false);

            // One synthetic team error is stored, with both ClientId and ItemClientId set to the
            // record's client Id, so the failure shows up like an error returned by the server.
            var errors = new List<TeamError> { new TeamError() { ClientId = workLogClientId, ItemClientId = workLogClientId, Message = "Server Internal Error" } };
            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);

            EventAggregator.GetEvent<PostWeatherObservationEvent>().Publish(new ClientIdPostStateChanged(false, true, weatherDto.ClientId.Value));
        }
        #endregion Push Functions
    }
}
