/*
 * Synchronizes daily log activity records between local repositories and the server's
 * "dailylogactivities" endpoint in both directions. Pull fetches every activity for a project
 * item, or PullItem fetches one by id, and merges the result locally, then merges each activity's
 * attachments and publishes sync-success events. Push runs under a push lock. It first copies
 * server daily log ids onto orphaned records, then posts new records, puts existing ones and
 * deletes pending-delete ones, each grouped by parent daily log. Per-record outcomes go back to
 * the activity repository, the team error repository and PostActivityLogEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.DailyLogModule.Sync.Interfaces;
using Field.Models;
using Prism.Events;
using Unity;
using DralaRix.Telemetry;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Mobile.DailyLogModule.Sync.Processors
{
    /// <summary>
    /// Dependencies are set by Unity property injection through [Dependency], so they stay null
    /// until the container builds the instance. GetCurrentlyPushingAndErrored reads through the
    /// base Repository property; every other method uses ActivityLogRepository.
    /// </summary>
    public class DailyLogActivitySyncProcessor : BaseSyncProcessor<IDailyLogActivityRepository, DailyLogActivity>, IDailyLogActivitySyncProcessor
    {
        [Dependency]
        public IDailyLogActivityService DailyLogActivityService { get; set; }

        [Dependency]
        public IDailyLogActivityRepository ActivityLogRepository { get; set; }

        [Dependency]
        public IDailyLogRepository DailyLogRepository { get; set; }

        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        /// <summary>
        /// Used only to start a background push after pending attachments receive server entity
        /// ids.
        /// </summary>
        [Dependency]
        public ISyncManager SyncManager { get; set; }

        /// <summary>
        /// The identifier must be a ProjectItemIdentifier, because the cast throws for any other
        /// type. An empty identifier is logged and nothing is fetched.
        /// </summary>
        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            var projectItem = (ProjectItemIdentifier)identifier;
            if (!projectItem.IsEmpty())
            {
                var requestUri = GetRequestUri(projectItem);

                // A null Result is treated as a failed fetch, so local data is left untouched
                // rather than merged against an empty list.
                var response = await TryFetchRemoteEntities<List<DailyLogActivityDto>>(requestUri, "dailylogactivities", AppSettingService.SyncDelay.DailyLogsActivitySyncDelaySeconds, token, userRequested);
                var dailyLogActivitiesList = response.Result;
                if (dailyLogActivitiesList == null)
                {
                    Logger.Log("Not merging results from Daily Logs Activity Logs fetch since exception was thrown");
                    return;
                }

                // Local records are read for the same project item so SimpleMerge can reconcile
                // them against the server's list.
                var localActivityLogs = await ActivityLogRepository.ReadChildLogsForDailyLog(projectItem, token).ConfigureAwait(false);
                var retrievedActivityLogs = dailyLogActivitiesList.Select((DailyLogActivityDto i) => DailyLogActivity.MapFromDto(i)).ToList();

                await ActivityLogRepository.SimpleMerge(localActivityLogs, retrievedActivityLogs, token).ConfigureAwait(false);

                // Each DTO is mapped again here instead of reusing retrievedActivityLogs. Pending
                // attachments are then matched by ExternalId, the activity's client id, and
                // stamped with the server Id and DailyLogId.
                foreach (var activityLog in dailyLogActivitiesList)
                {
                    string mergeResultMsg = await MergeAttachments(activityLog.Attachments, DailyLogActivity.MapFromDto(activityLog), token);

                    await UpdateAttachmentEntityIds(activityLog.ExternalId, activityLog.Id, activityLog.DailyLogId, token).ConfigureAwait(false);

                    Logger.Log(mergeResultMsg);
                }

                // Published only after a successful fetch and merge. One event goes out per key,
                // so subscribers of both activity logs and attachments are told.
                EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.ActivityLogs));
                EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.Attachments));
            }
            else
            {
                Logger.Log("[ActivityLogSyncProcessor.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");
            }
        }

        /// <summary>
        /// Base-class entry point. It casts like Pull does, so it also requires a
        /// ProjectItemIdentifier.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            return GetRequestUri((ProjectItemIdentifier) identifier);
        }

        private string GetRequestUri(ProjectItemIdentifier projectItem)
        {
            // Gives the collection endpoint. Single-record calls append "/{Id}" to it, for example
            // ".../dailylogactivities/42".
            return RequestUriBuilder.BuildEndpoint(projectItem, "dailylogactivities");
        }

        /// <summary>
        /// Needs a non-zero server Id because the Id goes into the URL, and needs the parent daily
        /// log locally to build the project identifier. Each failed precondition is logged and the
        /// method returns.
        /// </summary>
        public async Task PullItem(DailyLogActivity item, bool userRequested, CancellationToken token)
        {
            if (item != null && item.Id != 0)
            {
                var dailyLog = await DailyLogRepository.ReadDailyLogById(item.DailyLogId, token);
                if (dailyLog != null)
                {
                    var projectItem = new ProjectItemIdentifier(dailyLog);
                    var requestUri = GetRequestUri(projectItem);
                    requestUri += $"/{item.Id}";
                    
                    var response = await TryFetchRemoteEntities<DailyLogActivityDto>(requestUri, "dailylogactivities", AppSettingService.SyncDelay.DailyLogsActivitySyncDelaySeconds, token, userRequested);
                    var aciviyLog = response.Result;
                    if (aciviyLog == null)
                    {
                        Logger.Log($"[ActivityLogSyncProcessor.PullItem]: Not merging result from Daily Log individual activity log fetch since exception was thrown");
                        return;
                    }

                    var newActivityLog = DailyLogActivity.MapFromDto(aciviyLog);
                    // A single record is upserted rather than merged, so other local activities of
                    // the same daily log are not affected.
                    await ActivityLogRepository.Upsert(newActivityLog, token);

                    // Unlike Pull, this path does not call UpdateAttachmentEntityIds, so only the
                    // attachment merge runs.
                    var mergeResultMsg = await MergeAttachments(aciviyLog.Attachments, newActivityLog, token).ConfigureAwait(false);
                    Logger.Log(mergeResultMsg);

                    EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.ActivityLogs));
                    Logger.Log($"Finished merge for DailyLog activity log {aciviyLog}");
                    EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.Attachments));
                }
                else
                {
                    Logger.Log($"[ActivityLogSyncProcessor.PullItem]: DailyLog with Id {item.DailyLogId} was not found, cannot pull activity log");
                }
            }
            else
            {
                Logger.Log("[ActivityLogSyncProcessor.PullItem]: DailyLogActivity is null or has Id of 0, cannot pull activity log");
            }
        }

        /// <summary>
        /// Reads the local attachments owned by this activity, identified by its Id and ClientId,
        /// and maps the server DTOs with the same ClientId. A null DTO list becomes an empty list,
        /// so SimpleMerge still runs against the local list. The merge message is returned for the
        /// caller to log.
        /// </summary>
        private async Task<string> MergeAttachments(
            IEnumerable<AttachmentDto> attachmentDtos, DailyLogActivity activityLog, CancellationToken token)
        {
            var identifier = new ProjectItemIdentifier(activityLog.Id, activityLog.ClientId, WorkItemEntityType.Default);
            var localList = await AttachmentRepository.ReadAttachments(identifier, AttachmentEntityType.DailyLogActivity, token).ConfigureAwait(false);
            var attachments = attachmentDtos?.Select(x => Attachment.MapFromDto(x, activityLog.ClientId)).ToList() ?? 
                              new List<Attachment>();
            var mergeResultMsg = await AttachmentRepository.SimpleMerge(localList, attachments, token).ConfigureAwait(false);
            
            return mergeResultMsg;
        }

        /// <summary>
        /// True when at least one activity record is waiting to be sent.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            var items = await ActivityLogRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            return items.Any();
        }

        /// <summary>
        /// The list holds pending records first, then records with a send error, each wrapped for
        /// display by CreateSyncingEntityFromActivity.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingActivities = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var erroredActivities = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);

            var syncingActivities = pendingActivities.Select(CreateSyncingEntityFromActivity).ToList();
            syncingActivities.AddRange(erroredActivities.Select(CreateSyncingEntityFromActivity));

            return syncingActivities;
        }

        /// <summary>
        /// The activity's Description is the display text, and the parent daily log's Id and
        /// ClientId are given as the owning work item.
        /// </summary>
        private SyncingEntity CreateSyncingEntityFromActivity(DailyLogActivity activity) =>
            new SyncingEntity(activity, activity.Id, activity.Description, SyncableEntityType.DailyLogActivity,
                activity.DailyLogId, activity.DailyLogClientId, WorkItemEntityType.DailyLog,
                activity.EnterpriseId);

        /// <summary>
        /// Only one push runs at a time. If the lock is already held, a Skipped result is returned
        /// without reading or changing any record.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            var pushLockObtained = TryGetPushLock();
            if (pushLockObtained)
            {
                return await ReleasePushLockOnException(() => StartPushAsync(token)).ConfigureAwait(false);
            }

            return FinishPush(PushResultType.Skipped, "[DAILYLOGACTIVITY.PUSH] Push already running. Ignoring new push request.");
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[DAILYLOGACTIVITY.PUSH] Push starting...");

            // Runs first so that records whose parent daily log has reached the server since they
            // were created get a DailyLogId and pass the new-record filter below.
            await ResolveChildrenWithMissingDailyLogIds(token);

            var dirtyActivityLogs = await ActivityLogRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            // With nothing dirty, the push ends as Skipped before any connectivity check.
            if (!dirtyActivityLogs.Any())
            {
                return FinishPush(PushResultType.Skipped, "[DAILYLOGACTIVITY.PUSH] No dirty records to push");
            }

            // The check is given CancellationToken.None, so it does not observe the push token.
            var isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.Skipped, "[DAILYLOGACTIVITY.PUSH] Offline. Push aborted.");
            }

            try
            {
                // A new record has Id 0, a known parent DailyLogId and is not pending delete. For
                // example, Id 0 with DailyLogId 7 is posted, while Id 0 with DailyLogId 0 waits
                // for a later push.
                var newActivityLogsError = await PushNewActivityLogsAsync(dirtyActivityLogs
                    .Where(x => x.Id == 0 && x.DailyLogId != 0 && !x.IsPendingDelete)
                    .ToList(), token);
                var updatedActivityLogsError = await PushUpdatedActivityLogsAsync(
                    dirtyActivityLogs.Where(x => x.Id != 0).ToList(), token);
                // Entries pending delete are filtered out of the new set only. So an entry that
                // is both pending delete and already on the server is first sent a PUT and then a
                // DELETE in the same push.
                var deletedActivityLogsError = await DeleteActivityLogsAsync(
                    dirtyActivityLogs.Where(x => x.IsPendingDelete).ToList(), token);

                // When both the new pass and the update pass return a message, the new pass's
                // message is reported.
                if (newActivityLogsError != null ||
                    updatedActivityLogsError != null)
                {
                    return FinishPush(PushResultType.FinishedWithError,
                        newActivityLogsError != null
                            ? newActivityLogsError
                            : updatedActivityLogsError);
                }

                return FinishPush(PushResultType.Complete, "[DAILYLOGACTIVITY.PUSH] Push Complete!");
            }
            catch (OperationCanceledException e)
            {
                // Cancellation publishes the same failed post state as other exceptions but skips
                // LogException.
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true));
                return FinishPush(PushResultType.FinishedWithError, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true));
                return FinishPush(PushResultType.FinishedWithError, e.Message);
            }
        }

        /// <summary>
        /// Groups records lacking a server daily log id by DailyLogClientId and looks up each
        /// parent by client id. A group is left alone when its parent is missing or still has Id 0.
        /// For example, three activities whose parent has Id 15 all get DailyLogId 15 and are saved
        /// in one UpsertAll. A null repository result means there is nothing to do.
        /// </summary>
        public async Task ResolveChildrenWithMissingDailyLogIds(CancellationToken token)
        {
            var childrenWithNoDailyLogIds = await ActivityLogRepository.GetAllRecordsWithoutADailyLogId(token);
            var groupedByDailyLog = childrenWithNoDailyLogIds?.GroupBy(x => x.DailyLogClientId).Select(grp => grp).ToList();
            if (groupedByDailyLog != null && groupedByDailyLog.Count > 0)
            {
                foreach (var activityLogGroup in groupedByDailyLog)
                {
                    var dailyLog = await DailyLogRepository.ReadDailyLogByClientId(activityLogGroup.Key, token).ConfigureAwait(false);
                    if (dailyLog == null || dailyLog.Id == 0)
                    {
                        Logger.Log($"[DAILYLOG_ACTIVITY.RESOLVEMISSINGID] Can't rectify children for Daily Log {activityLogGroup.Key}");
                    }
                    else
                    {
                        Logger.Log($"[DAILYLOG_ACTIVITY.RESOLVEMISSINGID] Rectifying {activityLogGroup.Count()} activity logs for daily log {dailyLog.Title}");
                        foreach (DailyLogActivity activityLog in activityLogGroup)
                        {
                            activityLog.DailyLogId = dailyLog.Id;
                        }
                        await ActivityLogRepository.UpsertAll(activityLogGroup.ToList(), token);
                    }
                }
            }
        }

        /// <summary>
        /// If any group's parent daily log is missing, the method returns that message at once and
        /// later groups are not processed. Records with Id 0 never reached the server, so they skip
        /// the DELETE request and go straight to the local update.
        /// </summary>
        private async Task<string> DeleteActivityLogsAsync(List<DailyLogActivity> activityLogs, CancellationToken token)
        {
            var groupedByDailyLog = activityLogs.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();
            foreach (var activityLogGroup in groupedByDailyLog)
            {
                var dailyLog = await DailyLogRepository.ReadDailyLogById(activityLogGroup.Key, token).ConfigureAwait(false);
                if (dailyLog == null)
                {
                    return $"[DAILYLOGACTIVITY.DELETE] Can't build a project item identifier for Daily Log {activityLogGroup.Key}";
                }

                var dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                var baseRequestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogactivities");

                Logger.Log($"[DAILYLOGACTIVITY.DELETE] Deleting {activityLogGroup.Count()} activity logs for daily log {dailyLog.Title}");
                foreach (var activityLog in activityLogGroup)
                {
                    var shouldDelete = true;
                    if (activityLog.Id != 0)
                    {
                        try
                        {
                            var requestUri = baseRequestUri + $"/{activityLog.Id}";
                            var deleteResult = await RestService.Delete<MobileResponse<object>>(requestUri, token);
                            // A "Not Found" reply means the server copy is already gone. Other
                            // error replies are only logged, and shouldDelete stays true, so the
                            // local record is still updated.
                            if (deleteResult.HasError && !deleteResult.ErrorMessage.Contains("Not Found"))
                            {
                                Logger.Log($"[DAILYLOGACTIVITY.DELETE] Error while deleting {activityLog}: {deleteResult.ErrorMessage}");
                            }
                        }
                        catch (ServerErrorException)
                        {
                            // Only a ServerErrorException keeps the record as it is locally, so
                            // the delete is tried again on a later push.
                            shouldDelete = false;
                            Logger.Log($"[DAILYLOGACTIVITY.DELETE] Server Error while deleting {activityLog}");
                        }
                    }

                    if (shouldDelete)
                    {
                        Logger.Log($"[DAILYLOGACTIVITY.DELETE] Updating {activityLog} as deleted");
                        // The local record is passed to UpdateFromServer, the same call
                        // ProcessPushSuccess uses for a confirmed send.
                        await ActivityLogRepository.UpdateFromServer(activityLog, token).ConfigureAwait(false);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sends one POST per daily log with all of that log's new records. A missing parent
        /// returns a message and stops later groups. A ServerErrorException marks every record in
        /// that group as failed to send.
        /// </summary>
        private async Task<string> PushNewActivityLogsAsync(List<DailyLogActivity> activityLogs, CancellationToken token)
        {
            var groupedByDailyLog = activityLogs.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();
            foreach (var activityLogGroup in groupedByDailyLog)
            {
                var dailyLog = await DailyLogRepository.ReadDailyLogById(activityLogGroup.Key, token);
                if (dailyLog == null)
                {
                    return $"[DAILYLOGACTIVITY.PUSHNEW] Can't build a project item identifier for Daily Log {activityLogGroup.Key}";
                }

                var dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                var requestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogactivities");
                var activityLogDtos = activityLogGroup.Select(x => DailyLogActivity.MapToDto(x)).ToList();
                
                Logger.Log($"[DAILYLOGACTIVITY.PUSHNEW] Posting {activityLogDtos.Count} for daily log {dailyLog.Title}");

                try
                {
                    var results = await RestService.Post<List<DailyLogActivityDto>, List<MobileResponse<DailyLogActivityDto>>>(requestUri, activityLogDtos, token).ConfigureAwait(false);
                    foreach (var mobileResponse in results)
                    {
                        if (mobileResponse.Result != null)
                        {
                            // Attachment ids are checked whenever a Result is present, independent
                            // of HasError, and before the response itself is processed.
                            await UpdateAttachmentEntityIds(mobileResponse.Result.ExternalId, mobileResponse.Result.Id, mobileResponse.Result.DailyLogId, token).ConfigureAwait(false);
                        }

                        // Posts go through ProcessPushResult, which has no "Not Found" branch,
                        // unlike updates.
                        await ProcessPushResult(mobileResponse, "posting", token);
                    }
                }
                catch (ServerErrorException)
                {
                    foreach (var activityLogDto in activityLogDtos)
                    {
                        await ProcessServerError(activityLogDto, token);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sends one PUT per record to "/{Id}". A ServerErrorException affects only that record and
        /// the loop continues. A missing parent returns a message and stops later groups.
        /// </summary>
        private async Task<string> PushUpdatedActivityLogsAsync(List<DailyLogActivity> activityLogs, CancellationToken token)
        {
            var groupedByDailyLog = activityLogs.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();
            foreach (var activityLogGroup in groupedByDailyLog)
            {
                var dailyLog = await DailyLogRepository.ReadDailyLogById(activityLogGroup.Key, token);
                if (dailyLog == null)
                {
                    return $"[DAILYLOGACTIVITY.PUSHUPDATES] Can't build a project item identifier for Daily Log {activityLogGroup.Key}";
                }

                var dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                var baseRequestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogactivities");

                Logger.Log($"[DAILYLOGACTIVITY.PUSHUPDATES] Putting {activityLogGroup.Count()} for daily log {dailyLog.Title}");
                foreach (var activityLog in activityLogGroup)
                {
                    var activityLogDto = DailyLogActivity.MapToDto(activityLog);
                    try
                    {
                        var requestUri = baseRequestUri + $"/{activityLog.Id}";
                        var updateResult = await RestService.Put<DailyLogActivityDto, MobileResponse<DailyLogActivityDto>>(requestUri, activityLogDto, token);
                        await ProcessUpdateResult(updateResult, activityLog, "Update Activity Log", token).ConfigureAwait(false);
                    }
                    catch (ServerErrorException)
                    {
                        await ProcessServerError(activityLogDto, token);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Routes a post response to the success path or the error path based on HasError.
        /// </summary>
        private async Task ProcessPushResult(MobileResponse<DailyLogActivityDto> result, string action, CancellationToken token)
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

        /// <summary>
        /// Maps the server's copy back to a local record and stores it through UpdateFromServer. It
        /// then clears that client id's team errors and publishes a post state with false as its
        /// second argument.
        /// </summary>
        private async Task ProcessPushSuccess(DailyLogActivityDto activityLogResult, CancellationToken token)
        {
            Logger.Log($"[DAILYLOGACTIVITY.PUSH] Updating {activityLogResult} as sent");
            var sentActivityLog = DailyLogActivity.MapFromDto(activityLogResult);
            await ActivityLogRepository.UpdateFromServer(sentActivityLog, token).ConfigureAwait(false);
            await TeamErrorRepository.DeleteItemTeamErrors(sentActivityLog.ClientId, token).ConfigureAwait(false);

            EventAggregator.GetEvent<PostActivityLogEvent>().Publish(new ClientIdPostStateChanged(false, false, sentActivityLog.ClientId));
        }

        /// <summary>
        /// All returned team errors are stored, but only the first error's ItemClientId is marked
        /// failed to send. With no errors, no record is marked and the event carries Guid.Empty.
        /// The telemetry event is tracked in every case.
        /// </summary>
        private async Task ProcessPushError(MobileResponse<DailyLogActivityDto> result, string action, CancellationToken token)
        {
            Logger.Log($"[DAILYLOGACTIVITY.PUSH] Errors from {action}");

            var errors = result.TeamErrors?.Select(TeamError.MapFromDto).ToList();
            var relatedActivityLogClientId = Guid.Empty;
            if (errors != null && errors.Any())
            {
                relatedActivityLogClientId = errors.First().ItemClientId;
                await ActivityLogRepository.UpdateFailedToSend(relatedActivityLogClientId, token).ConfigureAwait(false);
                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }

            Telemetry.TrackEvent(nameof(DailyLogModule), nameof(DailyLogActivitySyncProcessor), "PushError");
            EventAggregator.GetEvent<PostActivityLogEvent>().Publish(new ClientIdPostStateChanged(false, true, relatedActivityLogClientId));
        }

        /// <summary>
        /// A PUT answered with "Not Found" means the server no longer has the record, so it is
        /// removed locally instead of being reported as a push error.
        /// </summary>
        private async Task ProcessUpdateResult(MobileResponse<DailyLogActivityDto> result,
            DailyLogActivity updatedActivityLog, string action, CancellationToken token)
        {
            if (!result.HasError)
            {
                await ProcessPushSuccess(result.Result, token);
            }
            else if (result.ErrorMessage.Contains("Not Found"))
            {
                await ProcessNotFoundError(updatedActivityLog, token);
            }
            else
            {
                await ProcessPushError(result, action, token);
            }
        }

        /// <summary>
        /// Does nothing when the client id is null. Otherwise each pending attachment gets both the
        /// daily log id and the activity id as strings, for example "7" and "42". The attachments
        /// are saved, and a background push starts whenever the repository returns a list, even an
        /// empty one.
        /// </summary>
        private async Task UpdateAttachmentEntityIds(Guid? entityClientId, long entityId, long dailyLogId, CancellationToken token)
        {
            if (!entityClientId.HasValue) return;

            var pendingAttachments = await AttachmentRepository.GetAllAttachmentsPendingSendByItemClientId(entityClientId.Value, AttachmentEntityType.DailyLogActivity, token).ConfigureAwait(false);
            if (pendingAttachments != null)
            {
                foreach (var pendingAttachment in pendingAttachments)
                {
                    pendingAttachment.SetEntityIdentifiers(new Dictionary<AttachmentEntityType, string>
                    {
                        {AttachmentEntityType.DailyLog, dailyLogId.ToString()},
                        {AttachmentEntityType.DailyLogActivity, entityId.ToString()}
                    });
                }

                await AttachmentRepository.UpsertAll(pendingAttachments, token).ConfigureAwait(false);

                SyncManager.StartBackgroundPush(true);
            }
        }

        /// <summary>
        /// Deletes the record locally, unlike DeleteActivityLogsAsync, which uses UpdateFromServer.
        /// It then clears its team errors and publishes the non-error post state.
        /// </summary>
        private async Task ProcessNotFoundError(DailyLogActivity deletedActivityLog, CancellationToken token)
        {
            Logger.Log($"[DAILYLOGACTIVITY.PUSH] Updating {deletedActivityLog} as deleted");
            await ActivityLogRepository.Delete(deletedActivityLog, token);
            await TeamErrorRepository.DeleteItemTeamErrors(deletedActivityLog.ClientId, token).ConfigureAwait(false);

            EventAggregator.GetEvent<PostActivityLogEvent>().Publish(new ClientIdPostStateChanged(false, false, deletedActivityLog.ClientId));
        }

        /// <summary>
        /// Uses the DTO's ExternalId as the activity client id, and .Value throws when it is null.
        /// It marks the record failed to send and stores one team error whose ClientId and
        /// ItemClientId are both that id.
        /// </summary>
        private async Task ProcessServerError(DailyLogActivityDto activityLogDto, CancellationToken token)
        {
            Logger.Log("[DAILYLOGACTIVITY.PUSH] Server Error");
            var activityLogClientId = activityLogDto.ExternalId.Value;

            await ActivityLogRepository.UpdateFailedToSend(activityLogClientId, token).ConfigureAwait(false);

            var errors = new List<TeamError>
            {
                new TeamError {ClientId = activityLogClientId, ItemClientId = activityLogClientId, Message = "Server Internal Error"}
            };

            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);

            EventAggregator.GetEvent<PostActivityLogEvent>().Publish(new ClientIdPostStateChanged(false, true, activityLogDto.ExternalId.Value));
        }
    }
}
