/*
 * Pushes locally changed daily logs to the server and pulls daily logs, their project settings and
 * weather-capture settings into local repositories. Push sorts pending logs into three groups: new
 * open logs are created, new logs in any other state are created and then updated, and logs that
 * already have a server id are updated. Every server response goes through shared success and
 * error handlers, which update the repository, record or clear team errors, and publish
 * PostProjectItemEvent. After a push or a project pull, a server query on open logs decides
 * whether local reminder notifications are re-queued or moved to next week. PullItem fetches one
 * log's core data, then asks each injected child processor to pull its section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.DailyLogModule.Sync.Interfaces;
using Field.Models;
using Field.Strings;
using Field.Mobile.Common;
using Unity;
using DralaRix.Telemetry;

namespace Field.Mobile.DailyLogModule.Sync.Processors
{
    /// <summary>
    /// Sync processor for DailyLog records, built on BaseSyncProcessor; it also implements the
    /// push-side members of IDailyLogSyncProcessor.
    /// </summary>
    public class DailyLogSyncProcessor : BaseSyncProcessor<IDailyLogRepository, DailyLog>, IDailyLogSyncProcessor
    {
        /// <summary>
        /// Unity property injection with [Dependency]: the container sets these after construction,
        /// so they stay null if the class is created without the container.
        /// </summary>
        [Dependency]
        public IDailyLogService DailyLogService { get; set; }

        [Dependency]
        public IDailyLogRepository DailyLogRepository { get; set; }

        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        /// <summary>
        /// The child processors below are called only from PullItem, in the order their calls
        /// appear there.
        /// </summary>
        [Dependency]
        public IDailyLogWorkSyncProcessor WorkLogSyncProcessor { get; set; }

        [Dependency]
        public IDailyLogActivitySyncProcessor ActivityLogSyncProcessor { get; set; }

        [Dependency]
        public IDailyLogEquipmentSyncProcessor EquipmentSyncProcessor { get; set; }

        [Dependency]
        public IDailyLogNoteSyncProcessor NoteSyncProcessor { get; set; }

        [Dependency]
        public IDailyLogCallsSyncProcessor CallsSyncProcessor { get; set; }

        [Dependency]
        public IDailyLogWeatherSyncProcessor WeatherSyncProcessor { get; set; }

        [Dependency]
        public IDailyLogCapturedWeatherSyncProcessor CapturedWeatherSyncProcessor { get; set; }

        [Dependency]
        public IDailyLogCapturedWeatherSummarySyncProcessor CapturedWeatherSummarySyncProcessor { get; set; }

        [Dependency]
        public IDailyLogProjectSettingsRepository DailyLogProjectSettingsRepository { get; set; }

        [Dependency]
        public IDailyLogSectionUseRepository DailyLogSectionUseRepository { get; set; }

        [Dependency]
        public IDailyLogCapturedWeatherSettingsRepository CapturedWeatherSettingsRepository { get; set; }

        [Dependency]
        public IWeatherCaptureTimeRepository WeatherCaptureTimeRepository { get; set; }

        [Dependency]
        public IProjectRepository ProjectRepository { get; set; }

        [Dependency]
        public IParticipantRepository ParticipantRepository { get; set; }

        [Dependency]
        public ILocalNotificationService LocalNotificationService { get; set; }

        /// <summary>
        /// Only one push runs at a time; a second call while the lock is held returns InProgress at
        /// once instead of waiting.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            if (TryGetPushLock())
            {
                // Wrapping the push lets the lock be released if StartPushAsync throws, so later
                // pushes are not blocked.
                return await ReleasePushLockOnException(() => StartPushAsync(token));
            }
            return FinishPush(PushResultType.InProgress, $"[DAILYLOG.PUSH] Push already running. Ignoring new push request.");
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log($"[DAILYLOG.PUSH] Push starting...");

            // Reads the pending records once; all three push groups below are filtered from this
            // one snapshot.
            var dirtyDailyLogs = await DailyLogRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            if (!dirtyDailyLogs.Any())
            {
                // Nothing to send ends with InProgress rather than Success.
                return FinishPush(PushResultType.InProgress,
                    $"[DAILYLOG.PUSH] No dirty records to push");
            }

            // Checked only after the pending records are found, so an empty queue never needs a
            // connection check.
            var isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.InProgress, $"[DAILYLOG.PUSH] Offline. Push aborted.");
            }
            
            try
            {
                // Each log with Id 0 goes to exactly one of the first two groups, depending on
                // whether its State is Opened; a log with a server Id goes to the third. The
                // groups are pushed one after another, never in parallel.
                string newDailyLogError = await PushNewDailyLogs(dirtyDailyLogs.Where(x => x.Id == 0 && x.State == DailyLogState.Opened).ToList(), token);
                // Must run after the first group and before the update group. Its logs get created
                // and then updated in this same call, and they are not in the update group's
                // snapshot.
                string createAndUpdate = await PushNewDailyLogsAndUpdate(dirtyDailyLogs.Where(x => x.Id == 0 && x.State != DailyLogState.Opened).ToList(), token);
                // PushUpdatedDailyLogs always returns null, so failures of PUTs are not part of
                // the push result. They are recorded per log by ProcessWorkflowStateChangeResult.
                string updateDailyLogError = await PushUpdatedDailyLogs(dirtyDailyLogs.Where(x => x.Id != 0).ToList(), token);
                // Runs even when a group failed, so the reminder state is refreshed on every push
                // that reached this point.
                await CheckForAnyOpenDailyLogs(token).ConfigureAwait(false);
                // A failure in any of the groups ends in a retriable failure.
                if (newDailyLogError != null || createAndUpdate != null || updateDailyLogError != null)
                {
                    // The message is the first non-null of the three, in group order, so only one
                    // group's message is reported.
                    return FinishPush(PushResultType.RetriableFailure, newDailyLogError ?? createAndUpdate ?? updateDailyLogError);

                }
            }
            catch (OperationCanceledException e)
            {
                // Cancellation still publishes a failed post state with an empty identifier, so
                // listeners leave the posting state. It is not logged as an exception.
                EventAggregator.GetEvent<PostProjectItemEvent>()
                    .Publish(new ProjectItemPostStateChanged(false, true, new ProjectItemIdentifier()));

                var message = e.Message;
                return FinishPush(PushResultType.RetriableFailure, message);
            }
            catch (Exception e)
            {
                // Any other exception is logged, followed by the same failure event as for
                // cancellation, and ends as a retriable failure carrying the exception message.
                LogException(e);

                EventAggregator.GetEvent<PostProjectItemEvent>()
                    .Publish(new ProjectItemPostStateChanged(false, true, new ProjectItemIdentifier()));

                return FinishPush(PushResultType.RetriableFailure, e.Message);
            }

            return FinishPush(PushResultType.Success, $"[DAILYLOG.PUSH] Push Complete!");
        }

        private async Task CheckForAnyOpenDailyLogs(CancellationToken token)
        {
            // With no reminder days configured there is nothing to schedule, so the server is not
            // queried.
            if (AppSettingService.DailyLogNotificationDays == null || !AppSettingService.DailyLogNotificationDays.AnyDaySet()) { return; }

            var requestUri =
               RequestUriBuilder.BuildEndpoint($"{"workitems"}/{WorkItemEntityType.DailyLog}/any");

            // The window counts back from the device's local date. With DailyLogRollingWindowDays
            // = 7 this is the date seven days before today, formatted yyyy-MM-dd.
            var assignedDateMin = DateTime.Now.AddDays(-1 * AppSettingService.DailyLogRollingWindowDays).ToString("yyyy-MM-dd");

            requestUri = requestUri + $"?fromdate={assignedDateMin}";

            // The result is a nullable bool. A null Result matches neither branch below, and the
            // notifications stay as they are.
            var response = await RestService.Get<MobileResponse<bool?>>(requestUri, token).ConfigureAwait(false);
            if (response.Result == true)
            {
                // When the server reports an open log, existing reminders are cancelled before
                // queueing, so the same ids are not scheduled twice.
                LocalNotificationService.CancelNotifications(NotificationIds.DailyLogIds);
                LocalNotificationService.QueueNotifications(AppSettingService.DailyLogNotificationDays, NotificationIds.DailyLogIds, 
                    FieldLocalization.Reminder, FieldLocalization.DailyLogReminderNotification);
            }
            else if(response.Result == false)
            {
                // When no log is open, only today's reminder is moved to the next week's slot.
                LocalNotificationService.RescheduleTodaysNotificationForNextWeek(AppSettingService.DailyLogNotificationDays, NotificationIds.DailyLogIds,
                    FieldLocalization.Reminder, FieldLocalization.DailyLogReminderNotification);
            }
        }

        private async Task<string> PushUpdatedDailyLogs(List<DailyLog> dailyLogs, CancellationToken token)
        {
            // Each update is awaited in turn, and each result is handled inside
            // UpdateDailyLogAsync.
            foreach (var dailyLog in dailyLogs)
            {
                await UpdateDailyLogAsync(dailyLog, token);
            }
            return null;
        }

        /// <summary>
        /// Posts one batch per project and returns the logs the server accepted across all
        /// project groups. Empty input returns an empty list.
        /// </summary>
        private async Task<List<DailyLogDto>> CreateDailyLogs(List<DailyLog> dailyLogs, CancellationToken token)
        {
            var dtos = new List<DailyLogDto>();
            var groupedByProject = dailyLogs.GroupBy(dailyLog => dailyLog.ProjectId).ToList();
            foreach (var projectGroup in groupedByProject)
            {
                // Any log in the group gives the same project, since the group key is ProjectId.
                // It is also used for a result that cannot be matched to a log of the group.
                var dailyLog = projectGroup.First();
                // The project identifier is built from the first log, which is valid for the whole
                // group because the grouping key is ProjectId.
                var projectIdentifier = new ProjectIdentifier(dailyLog);
                var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "dailylogs");

                var dailyLogDtos = new List<DailyLogDto>();

                // Building DTOs happens before the POST, and each one awaits a participant lookup
                // by the log's ClientId.
                foreach (var dailyLogObj in projectGroup.ToList())
                {
                    var dailyLogDto = DailyLog.MapToDto(dailyLogObj);
                    // Every log is sent as Opened whatever its local state. A closed log is
                    // created open, and its real state is sent later by a PUT in
                    // PushNewDailyLogsAndUpdate.
                    dailyLogDto.State = (int)DailyLogState.Opened;
                    var participants = await ParticipantRepository.GetParticipantsByEntityClientId(dailyLogObj.ClientId,
                        ParticipantEntityType.DailyLog, token);

                    // Participants are attached at creation, keyed by the log's client id, because
                    // the log has no server id yet.
                    dailyLogDto.DailyLogParticipants =
                        participants.Select(Participant.MapToDto).ToList();

                    dailyLogDtos.Add(dailyLogDto);
                }

                try
                {
                    var results = await RestService
                        .Post<List<DailyLogDto>, List<MobileResponse<DailyLogDto>>>(requestUri, dailyLogDtos, token)
                        .ConfigureAwait(false);
                    // A null response adds nothing for this group and records no error, so the
                    // logs stay pending.
                    if (results != null)
                    {
                        foreach (var result in results)
                        {
                            // A result is matched to a log by ExternalId, or, if Result is null,
                            // by the ItemClientId of its first team error. For example, an
                            // error-only response whose first error names log B resolves to B.
                            var resultClientId = result.Result?.ExternalId ?? result.TeamErrors?.Select(TeamError.MapFromDto).FirstOrDefault()?.ItemClientId;
                            // When nothing matches, the first log of the group is used, so the
                            // error is charged to that log.
                            var resultLog = projectGroup.FirstOrDefault(x => x.ClientId == resultClientId) ?? dailyLog;
                            // Only on a success matched to its own log, the local state is written
                            // back over the Opened state that was sent. The local copy saved by
                            // ProcessPushSuccess then keeps, for example, Closed.
                            if (!result.HasError && result.Result != null && resultLog.ClientId == resultClientId)
                                result.Result.State = (int)resultLog.State;
                            await ProcessPushResult(result, resultLog, "posting", token);
                            // Only successful results are returned to the caller; failed ones were
                            // already handled by ProcessPushResult.
                            if (!result.HasError)
                                dtos.Add(result.Result);
                        }
                    }
                }
                catch (ServerErrorException)
                {
                    // A server error fails every log of this batch, not just one. The loop then
                    // moves on to the next project group.
                    foreach (var dailyLogDto in dailyLogDtos)
                    {
                        await ProcessServerError(dailyLogDto, token);
                    }

                    continue;
                }
            }
            return dtos;
        }

        /// <summary>
        /// Returns "failed to push" whenever nothing was created. An empty input list returns
        /// null.
        /// </summary>
        private async Task<string> PushNewDailyLogsAndUpdate(List<DailyLog> dailyLogs, CancellationToken token)
        {
            if (!dailyLogs.Any())
            {
                return null;
            }

            // The returned DTOs hold server ids, and the following PUTs need those ids.
            var createdDailyLogs = await CreateDailyLogs(dailyLogs, token);
            // Partial success counts as success: if one of three logs is created, null is returned
            // and only that one is updated.
            if (createdDailyLogs.Any())
            {
                foreach (var dailyLogdto in createdDailyLogs)
                {
                    var dl = DailyLog.MapFromDto(dailyLogdto);
                    // Matching is by client id, ExternalId against ClientId. A created log with no
                    // local match is skipped and gets no PUT.
                    var localDl = dailyLogs.FirstOrDefault(x => x.ClientId == dailyLogdto.ExternalId);
                    if (localDl != null)
                    {
                        // The local state is copied over before the PUT so the server receives
                        // the close.
                        dl.State = localDl.State;
                        // The mapped server record is PUT, so the update uses the id assigned at
                        // creation.
                        await UpdateDailyLogAsync(dl, token);
                    }

                }

                return null;
            }

            return "failed to push";
        }

        private async Task<string> PushNewDailyLogs(List<DailyLog> dailyLogs, CancellationToken token)
        {
            if (!dailyLogs.Any())
            {
                return null;
            }

            var createdDailyLogs = await CreateDailyLogs(dailyLogs, token);

            // Logs in this group are sent already Opened, so no follow-up update is needed.
            // Partial success again returns null.
            return createdDailyLogs.Any() ? null : "failed to push";
        }

        /// <summary>
        /// Used for POST results. Unlike ProcessWorkflowStateChangeResult it has no Not Found case,
        /// so every error is recorded as a push error.
        /// </summary>
        private async Task ProcessPushResult(MobileResponse<DailyLogDto> result, DailyLog dailyLog, string action, CancellationToken token)
        {
            if (!result.HasError)
            {
                await ProcessPushSuccess(result.Result, token);
            }
            else
            {
                await ProcessPushError(result, dailyLog, action, token);
            }
        }

        private async Task ProcessServerError(DailyLogDto dailyLogDto, CancellationToken token)
        {
            Logger.Log($"[DAILYLOG.PUSH] Server Error");

            // ExternalId.Value needs the DTO to carry its client id; on a null Guid? the Value
            // property throws InvalidOperationException.
            var dailyLogClientId = dailyLogDto.ExternalId.Value;
            await Repository.UpdateFailedToSend(dailyLogClientId, token).ConfigureAwait(false);

            // The error is stored under the log's own client id both as owner and as item, the
            // same keys that ProcessPushSuccess later uses to delete it.
            var errors = new List<TeamError>()
            {
                new TeamError() { ClientId = dailyLogClientId, ItemClientId = dailyLogClientId, Message = "Server Internal Error"}
            };

            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);

            // The DTO Id is passed as given, so a log that failed on creation keeps the Id it was
            // sent with.
            var identifier = new ProjectItemIdentifier(dailyLogDto.Id, dailyLogClientId, WorkItemEntityType.DailyLog);

            EventAggregator.GetEvent<PostProjectItemEvent>()
                .Publish(new ProjectItemPostStateChanged(false, true, identifier));
        }

        private async Task UpdateDailyLogAsync(DailyLog dailyLog, CancellationToken token)
        {
            var projectItemIdentifier = new ProjectItemIdentifier(dailyLog);
            // The endpoint comes from the item identifier alone with a null suffix, so the PUT
            // targets the log itself.
            var summaryUri =
                RequestUriBuilder.BuildEndpoint(projectItemIdentifier, null);

            var dailyLogDto = DailyLog.MapToDto(dailyLog);

            var answerResult = await RestService.Put<DailyLogDto, MobileResponse<DailyLogDto>>(summaryUri, dailyLogDto, token).ConfigureAwait(false);
            // Unlike the create path, the PUT result can also be Not Found, which removes the
            // local log.
            await ProcessWorkflowStateChangeResult(answerResult, dailyLog, "Update Daily Log", token).ConfigureAwait(false);
        }

        private async Task ProcessWorkflowStateChangeResult(MobileResponse<DailyLogDto> result, DailyLog changedDailyLog, string action, CancellationToken token)
        {
            if (!result.HasError)
            {
                await ProcessPushSuccess(result.Result, token);
            }
            else if (result.ErrorMessage.Contains("Not Found"))
            {
                await ProcessNotFoundError(changedDailyLog, token);
            }
            else
            {
                await ProcessPushError(result, changedDailyLog, action, token);
            }
        }
        
        public override async Task Pull(bool userRequested, object parameter, CancellationToken token)
        {
            // The parameter must be a ProjectIdentifier; any other type throws
            // InvalidCastException at this cast.
            var projectIdentifier = (ProjectIdentifier)parameter;

            if (projectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                Logger.Log($"[DAILYLOG.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");
                return;
            }

            // The three pulls run in sequence, and an exception in one stops the ones after it. A
            // failed fetch that returns normally does not stop the others.
            await PullDailyLogs(projectIdentifier, userRequested, token).ConfigureAwait(false);
            await PullDailyLogProjectSettings(projectIdentifier, userRequested, token).ConfigureAwait(false);
            await PullDailyLogWeatherCaptureSettings(projectIdentifier, userRequested, token).ConfigureAwait(false);
        }
        protected override string GetRequestUri(object identifier)
        {
            var result = RequestUriBuilder.BuildEndpoint((ProjectIdentifier)identifier, "dailylogs");
            // Same window as the reminder query, but sent as assignedDateMin. With a window of 3
            // days, it is the date three days before today.
            var assignedDateMin = DateTime.Now.AddDays(-1 * AppSettingService.DailyLogRollingWindowDays).ToString("yyyy-MM-dd");
            result = result + $"?assignedDateMin={assignedDateMin}";
            return result;
        }

        private async Task PullDailyLogs(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            var requestUri = GetRequestUri(projectIdentifier);

            var response =
                await TryFetchRemoteEntities<List<DailyLogDto>>(requestUri, "dailylogs", AppSettingService.SyncDelay.DailyLogsSyncDelaySeconds, token, userRequested);

            // Every non-None key stops the merge, but only ErrorOccured publishes SyncFailedEvent.
            // Other keys are only logged.
            if (response.Key != FailedSyncKey.None)
            {
                if (response.Key == FailedSyncKey.ErrorOccured)
                    EventAggregator.GetEvent<SyncFailedEvent<ProjectEntityListIdentifier>>().Publish(new ProjectEntityListIdentifier(projectIdentifier, WorkItemEntityType.DailyLog));

                Logger.Log($"Unsuccessful fetch for project {projectIdentifier.ProjectId} DailyLog");
                return;
            }

            var result = response.Result;

            if (result == null)
            {
                Logger.Log($"Not merging results from Project DailyLogs fetch since exception was thrown");
                return;
            }

            var dailyLogs = result.Select(DailyLog.MapFromDto).ToList();

            // The rolling window is passed to the merge as well, so the local set covers the same
            // span as the query.
            var dailyLogMergeResult = await DailyLogRepository.MergeDailyLogsForProject(projectIdentifier.ProjectId, dailyLogs,
                AppSettingService.DailyLogRollingWindowDays, token).ConfigureAwait(false);
            // Re-evaluates reminders against the server after the local logs change.
            await CheckForAnyOpenDailyLogs(token).ConfigureAwait(false);

            // Logged with a null-conditional, so a null merge result logs null instead of
            // throwing.
            Logger.Log(dailyLogMergeResult?.MergeMessage);

            // An empty item identifier marks this as a project-wide log list event, not one for a
            // single log.
            EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(new ProjectItemIdentifier(), DailyLogSyncKey.DailyLogs));
        }

        private async Task PullDailyLogProjectSettings(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "dailylogsettings");

            // Only a null Result is checked here, not the FailedSyncKey, so a failed fetch ends in
            // the null branch below without publishing a failure.
            var response =
                await TryFetchRemoteEntities<DailyLogProjectSettingsDto>(requestUri, "dailylogsettings", AppSettingService.SyncDelay.ProjectSettingsSyncDelaySeconds, token, userRequested).ConfigureAwait(false);

            var result = response.Result;

            if (result == null)
            {
                Logger.Log($"Not merging results from project settings fetch since exception was thrown");
                return;
            }

            // The settings row is upserted first, then each section use is upserted one by one.
            // Section uses missing from the response are not removed here.
            await DailyLogProjectSettingsRepository.Upsert(DailyLogProjectSettings.MapFromDto(result), token).ConfigureAwait(false);

            foreach (var sectionUseResult in result.DailyLogSectionUses)
            {
                await DailyLogSectionUseRepository.Upsert(DailyLogSectionUse.MapFromDto(sectionUseResult), token).ConfigureAwait(false);
            }

            EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(
                new DailyLogSyncIdentifierAndKey(new ProjectItemIdentifier(), DailyLogSyncKey.Settings));

        }

        private async Task PullDailyLogWeatherCaptureSettings(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "weatherobservationsettings");

            var response =
                await TryFetchRemoteEntities<DailyLogCapturedWeatherSettingsDto>(requestUri, "weatherobservationsettings", AppSettingService.SyncDelay.ProjectSettingsSyncDelaySeconds, token, userRequested).ConfigureAwait(false);
            var result = response.Result;

            if (result == null)
            {
                Logger.Log($"Not merging results from captured weather settings fetch since exception was thrown");
                return;
            }

            // At most one settings record exists per project, so it is wrapped in a list of zero
            // or one item to fit the list-based Merge.
            var existingSettings = await CapturedWeatherSettingsRepository.ReadCapturedWeatherSettingsForProject(projectIdentifier.ProjectId, token);
            var existingSettingsList = existingSettings == null
                ? new List<DailyLogCapturedWeatherSettings>()
                : new List<DailyLogCapturedWeatherSettings>() { existingSettings };

            await CapturedWeatherSettingsRepository
                .Merge(existingSettingsList, new List<DailyLogCapturedWeatherSettings>() { DailyLogCapturedWeatherSettings.MapFromDto(result)}, token)
                .ConfigureAwait(false);

            //Merge Weather Capture Times
            var existingWeatherCaptureTimes = await WeatherCaptureTimeRepository.ReadCaptureTimesForProject(projectIdentifier.ProjectId, token);
            // A null WeatherCaptureTimes becomes an empty list before the merge.
            var weatherCaptureTimes = result.WeatherCaptureTimes?.Select(Field.Models.WeatherCaptureTime.MapFromDto).ToList() ?? new List<Field.Models.WeatherCaptureTime>();
            await WeatherCaptureTimeRepository.Merge(existingWeatherCaptureTimes, weatherCaptureTimes, token);

            //Publish Event
            EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(
                ProjectSyncKey.Settings);
        }

        public async Task PullItem(ProjectItemIdentifier id, bool userRequested, CancellationToken token)
        {
            // An Id of 0 means the log has not been created on the server yet. Listeners are told
            // syncing stopped before the exception is thrown.
            if (id.ItemId == 0)
            {
                EventAggregator.GetEvent<NotSyncingEvent>().Publish();
                throw new ArgumentException("Daily Log Id is 0");
            }

            // Core data is fetched first, then each section processor with the same identifier,
            // one at a time. An exception anywhere skips the rest.
            await PullDailyLogCoreDataAsync(id, userRequested, token).ConfigureAwait(false);
            await WorkLogSyncProcessor.Pull(userRequested, id, token).ConfigureAwait(false); ;
            await ActivityLogSyncProcessor.Pull(userRequested, id, token).ConfigureAwait(false);
            await EquipmentSyncProcessor.Pull(userRequested, id, token).ConfigureAwait(false);
            await NoteSyncProcessor.Pull(userRequested, id, token).ConfigureAwait(false);
            await CallsSyncProcessor.Pull(userRequested, id, token).ConfigureAwait(false);
            await WeatherSyncProcessor.Pull(userRequested, id, token).ConfigureAwait(false);
            await CapturedWeatherSyncProcessor.Pull(userRequested, id, token).ConfigureAwait(false);
            await CapturedWeatherSummarySyncProcessor.Pull(userRequested, id, token).ConfigureAwait(false);
            // The project settings are pulled again so a single-item refresh also updates section
            // use.
            await PullDailyLogProjectSettings(id.ProjectIdentifier, userRequested, token).ConfigureAwait(false);
        }

        private async Task PullDailyLogCoreDataAsync(ProjectItemIdentifier id, bool userRequested, CancellationToken token)
        {
            var requestUri = RequestUriBuilder.BuildEndpoint(id);

            var response =
                await TryFetchRemoteEntities<DailyLogDto>(requestUri, "Daily Log Core Data", AppSettingService.SyncDelay.DailyLogsSyncDelaySeconds, token, userRequested).ConfigureAwait(false);
            // The error notification is raised before the result is checked, so the user is told
            // even when the merge is skipped.
            var hasError = NotifyIfErrorOccured(response.Key, id, $"DailyLog {id.ItemId} core data", userRequested);

            var result = response.Result;

            // A result that came back together with an error key is still thrown away.
            if (result == null || hasError)
            {
                Logger.Log($"Not merging results from daily log core data ({id.ItemId}) fetch since exception was thrown");
                return;
            }

            await MergeCoreData(result, token).ConfigureAwait(false);

            EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>()
                .Publish(new DailyLogSyncIdentifierAndKey(id, DailyLogSyncKey.CoreData));
        }

        private async Task MergeCoreData(DailyLogDto result, CancellationToken token)
        {
            Logger.Log($"Starting merge for daily log {result}");

            var dailyLog = DailyLog.MapFromDto(result);

            // A plain upsert of the server copy; the child sections are merged by their own
            // processors in PullItem.
            await DailyLogRepository.Upsert(dailyLog, token).ConfigureAwait(false);
        }
        
        private async Task ProcessPushSuccess(DailyLogDto dailyLogResult, CancellationToken token)
        {
            Logger.Log($"[DAILYLOG.PUSH] Updating {dailyLogResult} as sent");
             
            var sentDailyLog = DailyLog.MapFromDto(dailyLogResult);
            // Stores the server's version, including the new Id after a creation, on the local
            // record.
            await DailyLogRepository.UpdateFromServer(sentDailyLog, token).ConfigureAwait(false);

            await TeamErrorRepository.DeleteItemTeamErrors(sentDailyLog.ClientId, token).ConfigureAwait(false);
            // Must run after the server Id is known, so child data created offline can be linked
            // to the log's new Id.
            await DailyLogService.UpdateDailyLogIdsForPreviouslyOfflineData(sentDailyLog, token).ConfigureAwait(false);

            // A missing ExternalId becomes Guid.Empty in the identifier of the success event.
            var identifier = new ProjectItemIdentifier(dailyLogResult.Id,
                (Guid) (dailyLogResult.ExternalId != null ? dailyLogResult.ExternalId : Guid.Empty),
                WorkItemEntityType.DailyLog);

            EventAggregator.GetEvent<PostProjectItemEvent>()
                .Publish(new ProjectItemPostStateChanged(false, false, identifier));
        }
        
        private async Task ProcessPushError<T>(MobileResponse<T> result, DailyLog dailyLog, string action, CancellationToken token)
        {
            Logger.Log($"[DAILYLOG.PUSH] Errors from {action}" );
            // TeamErrors can be null; then nothing is inserted, and the log is still marked as
            // failed below.
            var errors = result.TeamErrors?.Select(TeamError.MapFromDto).ToList();
            if (errors != null && errors.Any())
            {
                var relatedDailyLogClientId = errors.First().ItemClientId;
                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }

            // The log is marked as failed to send, so it appears among errored records in
            // GetCurrentlyPushingAndErrored.
            if (dailyLog != null)
            {
                await DailyLogRepository.UpdateFailedToSend(dailyLog.ClientId, token).ConfigureAwait(false);
            }

            Telemetry.TrackEvent("DailyLogModule", "DailyLogSyncProcessor", "PushError");
            // Published with an empty identifier, so the failure is not tied to a specific log.
            EventAggregator.GetEvent<PostProjectItemEvent>()
                .Publish(new ProjectItemPostStateChanged(false, true, new ProjectItemIdentifier()));
        }

        private async Task ProcessNotFoundError(DailyLog deletedDailyLog, CancellationToken token)
        {
            Logger.Log($"[DAILYLOG.PUSH] Updating {deletedDailyLog} as deleted");

            // A log the server no longer has is deleted locally together with its stored errors,
            // not retried.
            await DailyLogRepository.Delete(deletedDailyLog, token);
            await TeamErrorRepository.DeleteItemTeamErrors(deletedDailyLog.ClientId, token).ConfigureAwait(false);

            var identifier = new ProjectItemIdentifier(deletedDailyLog.Id,
                deletedDailyLog.ClientId,
                WorkItemEntityType.DailyLog);

            // Published with the same flags as a success, since nothing is left to retry.
            EventAggregator.GetEvent<PostProjectItemEvent>()
                .Publish(new ProjectItemPostStateChanged(false, false, identifier));
        }

        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            return (await DailyLogRepository.GetAllRecordsPendingSend(token)).Any();
        }

        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            // Pending records are listed first, then records with send errors.
            var pendingDailyLogs = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var erroredDailyLogs = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);

            var syncingDailyLogs = pendingDailyLogs.Select(CreateSyncingEntityFromDailyLog).ToList();
            syncingDailyLogs.AddRange(erroredDailyLogs.Select(CreateSyncingEntityFromDailyLog));

            return syncingDailyLogs;
        }

        private SyncingEntity CreateSyncingEntityFromDailyLog(DailyLog dailyLog)
        {
            // The log's Id is passed in two argument positions, and ClientId and EnterpriseId
            // identify it further.
            return new SyncingEntity(dailyLog, dailyLog.Id, dailyLog.Title, SyncableEntityType.DailyLog,
                dailyLog.Id, dailyLog.ClientId, WorkItemEntityType.DailyLog, dailyLog.EnterpriseId);
        }
    }
}
