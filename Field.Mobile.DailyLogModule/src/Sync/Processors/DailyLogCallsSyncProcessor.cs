/*
 * Synchronizes daily log call logs between the local repository and the server. Pull fetches every
 * call log for a project item, and PullItem fetches one by id. Both map the DTOs into models,
 * store them, merge each call log's attachments and publish DailyLogSyncSuccessfulEvent with the
 * CallLogs key and then the None key. Push takes a push lock and first gives orphaned call logs
 * their parent's server id. It then splits pending records into new, updated and deleted sets,
 * handled in that order, each grouped by daily log server id. Each outcome updates repository
 * flags and team errors, then publishes a PostCallLogEvent state.
 */
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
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
using DralaRix.Telemetry;

namespace Field.Mobile.DailyLogModule.Sync.Processors
{
    /// <summary>
    /// GetCurrentlyPushingAndErrored reads through the base class's Repository property, while the
    /// other methods use CallsRepository; both are typed IDailyLogCallsRepository.
    /// </summary>
    public class DailyLogCallsSyncProcessor : BaseSyncProcessor<IDailyLogCallsRepository, DailyLogCallLog>, IDailyLogCallsSyncProcessor
    {
        /// <summary>
        /// Unity fills these [Dependency] properties after construction, so they cannot be used
        /// from a constructor.
        /// </summary>
        [Dependency]
        public IDailyLogCallsRepository CallsRepository { get; set; }

        [Dependency]
        public IDailyLogRepository DailyLogRepository { get; set; }

        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        [Dependency]
        public ISyncManager SyncManager { get; set; }

        #region Pull

        /// <summary>
        /// Pull the callLogs from the server and update local DB
        /// </summary>
        /// <param name="userRequested">Was Requested by user</param>
        /// <param name="identifier">ProjectIdentifier</param>
        /// <param name="token">Cancellation Token</param>
        /// <returns>Task</returns>
        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            // The cast throws InvalidCastException if the caller passes any other identifier type.
            var projectItem = (ProjectItemIdentifier)identifier;
            if(!projectItem.IsEmpty())
            {
                string requestUri = GetRequestUri(projectItem);

                // The base helper receives the endpoint, the "dailylogcalllogs" key, the
                // configured call log sync delay and the user-requested flag.
                SyncIdentifier<List<DailyLogCallLogDto>> response =
                    await TryFetchRemoteEntities<List<DailyLogCallLogDto>>(requestUri,
                        "dailylogcalllogs",
                        AppSettingService.SyncDelay.DailyLogsCallSyncDelaySeconds,
                        token, userRequested);

                List<DailyLogCallLogDto> result = response.Result;
                // A null Result counts as a failed fetch, so nothing is merged and no success
                // event is published.
                if (result == null)
                {
                    Logger.Log("Not merging results from Daily Logs Call Logs fetch since exception was thrown");
                    return;
                }

                // The whole mapped list is merged in one call, scoped to this project item.
                List<DailyLogCallLog> retrievedCallLogs = result.Select(i => DailyLogCallLog.MapFromDto(i)).ToList();

                await CallsRepository.MergeCallLogsForDailyLog(projectItem, retrievedCallLogs, token).ConfigureAwait(false);

                // Each DTO is mapped a second time to get the call log that owns its attachments.
                // Attachments still pending send under the call log's ClientId are then given the
                // server call log id and daily log id.
                foreach (DailyLogCallLogDto callLog in result)
                {
                    string mergeResultMsg = await MergeAttachments(callLog.Attachments, DailyLogCallLog.MapFromDto(callLog), token);
                    await UpdateAttachmentEntityIds(callLog.ClientId, callLog.Id, callLog.DailyLogId, token).ConfigureAwait(false);
                    Logger.Log(mergeResultMsg);
                }

                // The success event is published twice: once with CallLogs for call log views,
                // then with None for the widget refresh.
                var syncSuccessfulEvent = EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>();
                syncSuccessfulEvent.Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.CallLogs));

                // Callback to refresh the Everything Package widgets.
                syncSuccessfulEvent.Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.None));
            }
            else
            {
                Logger.Log("[CALLLOG.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");
            }
        }

        /// <summary>
        /// Overrides the base hook by casting and delegating, so any identifier other than
        /// ProjectItemIdentifier throws here.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            return GetRequestUri((ProjectItemIdentifier)identifier);
        }

        private string GetRequestUri(ProjectItemIdentifier projectItem)
        {
            // Builds the collection endpoint for the project item. PullItem and the put and delete
            // paths append "/{Id}" to it, so a call log with Id 42 gets the suffix "/42".
            string requestUri = RequestUriBuilder.BuildEndpoint(projectItem, "dailylogcalllogs");
            return requestUri;
        }

        public async Task PullItem(DailyLogCallLog item, bool userRequested, CancellationToken token)
        {
            // Call logs with Id 0 exist only locally, so there is nothing to fetch. Pending-delete
            // call logs are skipped so a local delete mark is not followed by a fetch of that
            // item.
            if (item != null && item.Id != 0 && !item.IsPendingDelete)
            {
                // The parent daily log is needed because the endpoint is scoped by a
                // ProjectItemIdentifier built from it.
                DailyLog dailyLog = await DailyLogRepository.ReadDailyLogById(item.DailyLogId, token);
                if (dailyLog != null)
                {
                    var projectItem = new ProjectItemIdentifier(dailyLog);
                    string requestUri = GetRequestUri(projectItem);
                    requestUri += $"/{item.Id}";

                    SyncIdentifier<DailyLogCallLogDto> response = await TryFetchRemoteEntities<DailyLogCallLogDto>(requestUri,
                        "dailylogcalllogs",
                        AppSettingService.SyncDelay.DailyLogsCallSyncDelaySeconds,
                        token, userRequested);

                    DailyLogCallLogDto result = response.Result;

                    if (result == null)
                    {
                        Logger.Log("[CALLLOG.PullItem]: Not merging result from Daily Log individual work log fetch since exception was thrown");
                        return;
                    }

                    DailyLogCallLog newCallLog = DailyLogCallLog.MapFromDto(result);

                    // A single record is upserted here rather than merged. Unlike Pull, this path
                    // does not rewrite the entity ids of pending attachments.
                    await CallsRepository.Upsert(newCallLog, token);

                    string mergeResultMsg = await MergeAttachments(result.Attachments, newCallLog, token).ConfigureAwait(false);
                    Logger.Log(mergeResultMsg);

                    var syncSuccessfulEvent = EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>();
                    syncSuccessfulEvent.Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.CallLogs));

                    Logger.Log($"Finished merge for DailyLog call log {result}");

                    // Callback to refresh the Everything Package widgets.
                    syncSuccessfulEvent.Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.None));
                }
                else
                {
                    Logger.Log($"[CALLLOG.PullItem]: DailyLog with Id {item.DailyLogId} was not found, cannot pull call log");
                }
            }
            else
            {
                Logger.Log("[CALLLOG.PullItem]: DailyLogCall is null or has Id of 0, cannot pull call log");
            }
        }
        #endregion

        #region IResolveOrphanedChildItems
        /// <summary>
        /// Call logs created while their daily log had no server id carry only DailyLogClientId.
        /// They are grouped by that client id, and each parent is looked up again. If the parent
        /// now has a server id, every child in the group gets it and the group is written with one
        /// UpsertAll. For example, three call logs under client id G whose daily log now has Id 17
        /// all receive DailyLogId 17. Groups whose parent is missing or still has Id 0 are skipped
        /// and retried on the next call.
        /// </summary>
        public async Task ResolveChildrenWithMissingDailyLogIds(CancellationToken token)
        {
            List<DailyLogCallLog> childrenWithNoDailyLogIds = await CallsRepository.GetAllRecordsWithoutADailyLogId(token);
            // The null-conditional leaves groupedByDailyLog null when the repository returns null,
            // and the guard below then skips all work. The Select is an identity projection.
            List<IGrouping<Guid, DailyLogCallLog>> groupedByDailyLog = childrenWithNoDailyLogIds?.GroupBy(x => x.DailyLogClientId).Select(grp => grp).ToList();

            if (groupedByDailyLog != null && groupedByDailyLog.Count > 0)
            {
                foreach (IGrouping<Guid, DailyLogCallLog> callLogGroup in groupedByDailyLog)
                {
                    DailyLog dailyLog = await DailyLogRepository.ReadDailyLogByClientId(callLogGroup.Key, token).ConfigureAwait(false);
                    if (dailyLog == null || dailyLog.Id == 0)
                    {
                        Logger.Log($"[DAILYLOG_CALLLOG.RESOLVEMISSINGID] Can't rectify childen for Daily Log {callLogGroup.Key}");
                        continue;
                    }

                    Logger.Log($"[DAILYLOG_CALLLOG.RESOLVEMISSINGID] Rectifying {callLogGroup.Count()} call logs for daily log {dailyLog.Title}");
                    foreach (DailyLogCallLog callLog in callLogGroup)
                    {
                        callLog.DailyLogId = dailyLog.Id;
                    }
                    await CallsRepository.UpsertAll(callLogGroup.ToList(), token);
                }
            }
        }
        #endregion

        #region GetCurrentlyPushingAndErrored
        /// <summary>
        /// The result lists the pending records first, followed by those that failed to send.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            List<DailyLogCallLog> pendingCalls = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            List<DailyLogCallLog> erroredCalls = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);

            List<SyncingEntity> syncingCalls = pendingCalls.Select(CreateSyncingEntityFromCall).ToList();
            syncingCalls.AddRange(erroredCalls.Select(CreateSyncingEntityFromCall));

            return syncingCalls;
        }

        private SyncingEntity CreateSyncingEntityFromCall(DailyLogCallLog callLog)
        {
            // Tags the record as a DailyLogCall whose parent is a DailyLog, and carries both the
            // parent's server id and its client id.
            return new SyncingEntity(callLog, callLog.Id, callLog.Caller, SyncableEntityType.DailyLogCall, callLog.DailyLogId, callLog.DailyLogClientId, WorkItemEntityType.DailyLog, callLog.EnterpriseId);
        }
        #endregion

        #region Push

        /// <summary>
        /// A push already in progress makes this call return NoRecordsToPush rather than a failure,
        /// so a second caller gets a harmless result.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            bool pushLockObtained = TryGetPushLock();
            if (pushLockObtained)
            {
                return await ReleasePushLockOnException(() => StartPushAsync(token)).ConfigureAwait(false);
            }

            return FinishPush(PushResultType.NoRecordsToPush, "[CALLLOG.PUSH] Push already running. Ignoring new push request.");
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[CALLLOG.PUSH] Push starting...");
            // This must run before reading the pending records so that newly repaired children
            // have DailyLogId set and pass the new-record filter below.
            await ResolveChildrenWithMissingDailyLogIds(token);
            List<DailyLogCallLog> dirtyEquipmentLogs = await CallsRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false);

            if (!dirtyEquipmentLogs.Any())
            {
                return FinishPush(PushResultType.NoRecordsToPush, "[CALLLOG.PUSH] No dirty records to push");
            }

            // The connectivity check ignores the push token. Being offline yields NoRecordsToPush
            // and leaves every record pending for a later push.
            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.NoRecordsToPush, "[CALLLOG.PUSH] Offline. Push aborted.");
            }

            try
            {
                // New means Id 0, not pending delete and with a parent server id. Records with
                // DailyLogId 0 wait for a later push. Updated means a server Id and not pending
                // delete. Deleted takes every pending-delete record. The three stages run in
                // order, and an error in one does not stop the next. The first non-null message
                // wins: if only the delete stage fails, its message is returned.
                string newCallLogsError = await PushNewCallLogsAsync(dirtyEquipmentLogs.Where(x => x.Id == 0 && !x.IsPendingDelete && x.DailyLogId != 0).ToList(), token);
                string updatedCallLogsError = await PushUpdatedCallLogsAsync(dirtyEquipmentLogs.Where(x => x.Id != 0 && !x.IsPendingDelete).ToList(), token);
                string deletedCallLogsError = await DeleteCallLogsAsync(dirtyEquipmentLogs.Where(x => x.IsPendingDelete).ToList(), token);
                if (newCallLogsError != null || updatedCallLogsError != null || deletedCallLogsError != null)
                {
                    return FinishPush(PushResultType.FailedToPush, newCallLogsError ?? updatedCallLogsError ?? deletedCallLogsError);
                }

                return FinishPush(PushResultType.SyncSuccessfull, "[CALLLOG.PUSH] Push Complete!");
            }
            catch (OperationCanceledException e)
            {
                EventAggregator.GetEvent<PostCallLogEvent>().Publish(new ClientIdPostStateChanged(false, true, Guid.Empty));
                return FinishPush(PushResultType.FailedToPush, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);
                EventAggregator.GetEvent<PostCallLogEvent>().Publish(new ClientIdPostStateChanged(false, true, Guid.Empty));
                return FinishPush(PushResultType.FailedToPush, e.Message);
            }
        }

        /// <summary>
        /// Deletes server copies one daily log group at a time. A missing parent returns an error
        /// at once and abandons the remaining groups.
        /// </summary>
        private async Task<string> DeleteCallLogsAsync(List<DailyLogCallLog> callLogs, CancellationToken token)
        {
            // now loop over by parent Item (dailyLogs) - they have server IDs in order to delete individual work logs
            // that said, we need the item they are attached to so we don't need to apply the dailyLogs back referenes.
            List<IGrouping<long, DailyLogCallLog>> groupedByDailyLog = callLogs.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();
            foreach (IGrouping<long, DailyLogCallLog> callLogGroup in groupedByDailyLog)
            {
                DailyLog dailyLog = await DailyLogRepository.ReadDailyLogById(callLogGroup.Key, token).ConfigureAwait(false);
                if (dailyLog == null)
                {
                    return $"[CALLLOG.DELETE] Can't build a project item identifier for Daily Log {callLogGroup.Key}";
                }
                ProjectItemIdentifier dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                string baseRequestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogcalllogs");


                Logger.Log($"[CALLLOG.DELETE] Deleting {callLogGroup.Count()} call logs for daily log {dailyLog.Title}");
                foreach (DailyLogCallLog callLog in callLogGroup)
                {
                    // A record with Id 0 never reached the server, so it goes straight to the
                    // local update. Only a ServerErrorException keeps a record pending for the
                    // next push.
                    bool shouldDelete = true;
                    if (callLog.Id != 0)
                    {
                        // do a delete to the server for the selected DailyLogCallLog  
                        try
                        {
                            string requestUri = baseRequestUri + $"/{callLog.Id}";
                            var deleteResult = await RestService.Delete<MobileResponse<object>>(requestUri, token);
                            // A "Not Found" reply means the server copy is already gone. Other
                            // error replies are only logged, and the record is still passed to the
                            // local update.
                            if (deleteResult.HasError && !deleteResult.ErrorMessage.Contains("Not Found"))
                            {
                                Logger.Log($"[CALLLOG.DELETE] Error while deleting {callLog}: {deleteResult.ErrorMessage}");
                            }
                        }
                        catch (ServerErrorException)
                        {
                            shouldDelete = false;
                            Logger.Log($"[CALLLOG.DELETE] Server Error while deleting {callLog}");
                        }
                    }
                    if (shouldDelete)
                    {
                        Logger.Log($"[CALLLOG.DELETE] Updating {callLog} as deleted");
                        await CallsRepository.UpdateFromServer(callLog, token).ConfigureAwait(false);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sends one PUT per call log. A ServerErrorException on one record marks only that record
        /// as failed, and the loop continues with the rest.
        /// </summary>
        private async Task<string> PushUpdatedCallLogsAsync(List<DailyLogCallLog> callLogs, CancellationToken token)
        {
            // now loop over by parent Item (dailyLogs) - they have server IDs in order to update individual work logs
            // that said, we need the item they are attached to so we don't need to apply the dailyLogs back referenes.
            List<IGrouping<long, DailyLogCallLog>> groupedByDailyLog = callLogs.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();
            foreach (IGrouping<long, DailyLogCallLog> callLogGroup in groupedByDailyLog)
            {
                DailyLog dailyLog = await DailyLogRepository.ReadDailyLogById(callLogGroup.Key, token);
                if (dailyLog == null)
                {
                    return $"[CALLLOG.PUSHUPDATES] Can't build a project item identifier for Daily Log {callLogGroup.Key}";
                }
                ProjectItemIdentifier dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                string baseRequestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogcalllogs");

                Logger.Log($"[CALLLOG.PUSHUPDATES] Putting {callLogGroup.Count()} call logs for daily log {dailyLog.Title}");
                foreach (DailyLogCallLog callLog in callLogGroup)
                {
                    // The DTO is built outside the try block so the catch can pass it to
                    // ProcessServerError.
                    DailyLogCallLogDto callLogDto = DailyLogCallLog.MapToDto(callLog);
                    try
                    {
                        string requestUri = baseRequestUri + $"/{callLog.Id}";
                        var updateResult = await RestService.Put<DailyLogCallLogDto, MobileResponse<DailyLogCallLogDto>>(requestUri, callLogDto, token);

                        await ProcessUpdateResult(updateResult, callLog, "Update Call Log", token).ConfigureAwait(false);
                    }
                    catch (ServerErrorException)
                    {
                        await ProcessServerError(callLogDto, token);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sends one POST per daily log carrying all of its new call logs, then handles each
        /// response item on its own. A ServerErrorException marks every DTO in that batch as
        /// failed.
        /// </summary>
        private async Task<string> PushNewCallLogsAsync(List<DailyLogCallLog> callLogs, CancellationToken token)
        {
            // loop over the newly create DailyLogCallLog grouping by dailyLogServer ID so we can create a dailyLog++ endpoint
            // for the new individual work logs to be created (RequestUriBuilder.BuildEndpoint(ProjectItemIdentifier, EndpointType...)
            // is expecting the short requestUri for the parent Item.

            List<IGrouping<long, DailyLogCallLog>> groupedByDailyLog = callLogs.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();

            foreach (IGrouping<long, DailyLogCallLog> callLogGroup in groupedByDailyLog)
            {
                DailyLog dailyLog = await DailyLogRepository.ReadDailyLogById(callLogGroup.Key, token);
                if (dailyLog == null)
                {
                    return $"[CALLLOG.PUSHNEW] Can't build a project item identifier for Daily Log {callLogGroup.Key}";
                }
                ProjectItemIdentifier dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                string requestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogcalllogs");

                List<DailyLogCallLogDto> callLogDtos = callLogGroup.Select(x => DailyLogCallLog.MapToDto(x)).ToList();
                Logger.Log($"[CALLLOG.PUSHNEW] Posting {callLogDtos.Count} call logs for daily log {dailyLog.Title}");
                try
                {
                    var results = await RestService.Post<List<DailyLogCallLogDto>, List<MobileResponse<DailyLogCallLogDto>>>(requestUri, callLogDtos, token).ConfigureAwait(false);

                    foreach (MobileResponse<DailyLogCallLogDto> mobileResponse in results)
                    {
                        // Attachment ids are rewritten before the push result is processed, and
                        // only when the server returned a call log.
                        if (mobileResponse.Result != null)
                        {
                            await UpdateAttachmentEntityIds(mobileResponse.Result.ClientId, mobileResponse.Result.Id,
                                mobileResponse.Result.DailyLogId, token).ConfigureAwait(false);
                        }

                        await ProcessPushResult(mobileResponse, "posting", token);
                    }
                }
                catch (ServerErrorException)
                {
                    foreach (DailyLogCallLogDto callLogDto in callLogDtos)
                    {
                        await ProcessServerError(callLogDto, token);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Used for posts, where any error goes to ProcessPushError. ProcessUpdateResult adds a
        /// "Not Found" branch for records deleted on the server.
        /// </summary>
        private async Task ProcessPushResult(MobileResponse<DailyLogCallLogDto> result, string action, CancellationToken token)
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

        private async Task ProcessUpdateResult(MobileResponse<DailyLogCallLogDto> result, DailyLogCallLog updatedCallLog, string action, CancellationToken token)
        {
            if (!result.HasError)
            {
                await ProcessPushSuccess(result.Result, token);
            }
            else if (result.ErrorMessage.Contains("Not Found"))
            {
                await ProcessNotFoundError(updatedCallLog, token);
            }
            else
            {
                await ProcessPushError(result, action, token);
            }
        }

        /// <summary>
        /// Attachments queued before their call log had a server id are rewritten to point at the
        /// server ids, stored as strings. For example, call log 55 in daily log 17 gets {DailyLog:
        /// "17", DailyLogCallLog: "55"}. A background push is then started so they upload. A null
        /// client id returns with no change.
        /// </summary>
        private async Task UpdateAttachmentEntityIds(Guid? entityClientId, long entityId, long dailyLogId, CancellationToken token)
        {
            if (!entityClientId.HasValue)
                return;

            List<Attachment> pendingAttachments = await AttachmentRepository.GetAllAttachmentsPendingSendByItemClientId(entityClientId.Value, AttachmentEntityType.DailyLogCallLog, token).ConfigureAwait(false);
            // A non-null but empty list still runs the upsert and starts the background push.
            if (pendingAttachments != null)
            {
                foreach (Attachment pendingAttachment in pendingAttachments)
                {
                    pendingAttachment.SetEntityIdentifiers(new Dictionary<AttachmentEntityType, string> {
                        { AttachmentEntityType.DailyLog, dailyLogId.ToString() },
                        { AttachmentEntityType.DailyLogCallLog, entityId.ToString() }
                    });
                }
                await AttachmentRepository.UpsertAll(pendingAttachments, token).ConfigureAwait(false);
                SyncManager.StartBackgroundPush(true);
            }
        }

        private async Task ProcessPushError(MobileResponse<DailyLogCallLogDto> result, string action, CancellationToken token)
        {
            Logger.Log($"[CALLLOG.PUSH] Errors from {action}");

            // The null-conditional turns a missing TeamErrors list into null, which skips the
            // failure marking below.
            List<TeamError> errors = result.TeamErrors?.Select(TeamError.MapFromDto).ToList();

            var relatedModelClientId = Guid.Empty;
            if (errors != null && errors.Any())
            {
                // Only the first error's ItemClientId is marked failed to send, but all errors are
                // stored. With no errors, nothing is marked and the event carries Guid.Empty.
                relatedModelClientId = errors.First().ItemClientId;

                await CallsRepository.UpdateFailedToSend(relatedModelClientId, token).ConfigureAwait(false);
                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }

            Telemetry.TrackEvent("DailyLogModule", "DailyLogCallsSyncProcessor", "PushError");
            EventAggregator.GetEvent<PostCallLogEvent>().Publish(new ClientIdPostStateChanged(false, true, relatedModelClientId));
        }

        /// <summary>
        /// Removes the local call log and its team errors. It then publishes the (false, false)
        /// state used for successes, not the (false, true) state used for failures.
        /// </summary>
        private async Task ProcessNotFoundError(DailyLogCallLog deletedCallLog, CancellationToken token)
        {
            Logger.Log($"[CALLLOG.PUSH] Updating {deletedCallLog} as deleted");
            await CallsRepository.Delete(deletedCallLog, token);
            await TeamErrorRepository.DeleteItemTeamErrors(deletedCallLog.ClientId, token).ConfigureAwait(false);
            EventAggregator.GetEvent<PostCallLogEvent>().Publish(new ClientIdPostStateChanged(false, false, deletedCallLog.ClientId));
        }

        /// <summary>
        /// Maps the server's copy back into a model, so server-assigned values such as Id reach the
        /// local record. It then clears that record's team errors.
        /// </summary>
        private async Task ProcessPushSuccess(DailyLogCallLogDto callLogResult, CancellationToken token)
        {
            Logger.Log($"[CALLLOG.PUSH] Updating {callLogResult} as sent");

            DailyLogCallLog sentCallLog = DailyLogCallLog.MapFromDto(callLogResult);

            await CallsRepository.UpdateFromServer(sentCallLog, token).ConfigureAwait(false);
            await TeamErrorRepository.DeleteItemTeamErrors(sentCallLog.ClientId, token).ConfigureAwait(false);
            EventAggregator.GetEvent<PostCallLogEvent>().Publish(new ClientIdPostStateChanged(false, false, sentCallLog.ClientId));
        }

        private async Task ProcessServerError(DailyLogCallLogDto callLogDto, CancellationToken token)
        {
            Logger.Log("[CALLLOG.PUSH] Server Error");

            // Reading .Value throws InvalidOperationException if the DTO has no ClientId.
            var callLogClientId = callLogDto.ClientId.Value;

            // Unset the IsDirty flag so it does not try to submit again
            await CallsRepository.UpdateFailedToSend(callLogClientId, token).ConfigureAwait(false);

            // Update the SyncState to represent the error to the end user that holds onto handles for resolution
            List<TeamError> errors = new List<TeamError>
            {
                new TeamError{ClientId = callLogClientId, ItemClientId = callLogClientId, Message = "Server Internal Error"}
            };

            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);

            EventAggregator.GetEvent<PostCallLogEvent>().Publish(new ClientIdPostStateChanged(false, true, callLogDto.ClientId.Value));
        }

        #endregion

        #region HasPendingPush

        /// <summary>
        /// Counts only pending records and ignores the push lock and connectivity, so it can be
        /// true while a push is already running.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            var callLogRecordsWithPendingPush = await CallsRepository.GetAllRecordsPendingSend(token);

            return callLogRecordsWithPendingPush.Any();
        }

        #endregion

        #region Merging Attachments

        /// <summary>
        /// Reads the local attachments for this call log, using its server Id and ClientId under
        /// the Default work item type. Server DTOs are mapped with the call log's ClientId, and a
        /// null DTO list becomes an empty list before SimpleMerge compares the two lists.
        /// </summary>
        private async Task<string> MergeAttachments(IEnumerable<AttachmentDto> attachmentDtos, DailyLogCallLog dailyLogCallLog,
            CancellationToken token)
        {
            var identifier = new ProjectItemIdentifier(dailyLogCallLog.Id, dailyLogCallLog.ClientId, WorkItemEntityType.Default);
            List<Attachment> localList = await AttachmentRepository.ReadAttachments(identifier, AttachmentEntityType.DailyLogCallLog, token).ConfigureAwait(false);

            List<Attachment> attachments =
                attachmentDtos?.Select(x => Attachment.MapFromDto(x, dailyLogCallLog.ClientId)).ToList() ??
                new List<Attachment>();

            // Merge based on server side ID's
            string mergeResultMsg = await AttachmentRepository.SimpleMerge(localList, attachments, token).ConfigureAwait(false);
            return mergeResultMsg;
        }
        #endregion
    }
}
