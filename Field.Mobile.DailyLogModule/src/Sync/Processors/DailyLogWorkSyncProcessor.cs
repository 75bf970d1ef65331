/*
 * Pulls daily log work logs and their attachments from the server into local storage, and pushes
 * locally changed work logs back. A pull, either of every work log for one project item or of a
 * single work log, merges the results into the work log and attachment repositories and then
 * publishes success events keyed for equipment and work logs. A push runs under a lock taken
 * through the base processor. It first repairs work logs whose parent daily log id is missing,
 * then sends new logs by POST, changed logs by PUT and deletions by DELETE, each grouped by parent
 * daily log. Server replies become local updates, team error records and post-state events.
 */
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.Sync.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services;
using Unity;
using DralaRix.Telemetry;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync.Processors;

namespace Field.Mobile.DailyLogModule.Sync.Processors
{
    public class DailyLogWorkSyncProcessor : BaseSyncProcessor<IDailyLogWorkRepository, DailyLogWork>, IDailyLogWorkSyncProcessor
    {
        /// <summary>
        /// Unity fills these [Dependency] properties after the constructor runs, so they are still
        /// unset inside a constructor. Push and pull read work logs through WorkLogRepository,
        /// while GetCurrentlyPushingAndErrored reads through the base class's Repository.
        /// </summary>
        [Dependency]
        public IDailyLogWorkRepository WorkLogRepository { get; set; }

        [Dependency]
        public IDailyLogRepository DailyLogRepository { get; set; }

        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        [Dependency]
        public ISyncManager SyncManager { get; set; }

        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            // The unboxing cast throws if the caller passes anything other than a
            // ProjectItemIdentifier, so callers must pass exactly that type.
            var projectItem = (ProjectItemIdentifier) identifier;
            if (projectItem.IsEmpty())
            {
                Logger.Log("[DAILYLOGWORK.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");
                return;
            }

            string requestUri = GetRequestUri(projectItem);

            // The fetch uses the work log sync delay setting and the userRequested flag. A null
            // Result is how a failed fetch shows up here, so nothing is merged on failure.
            var response = await TryFetchRemoteEntities<List<DailyLogWorkDto>>(requestUri, "dailylogwork", AppSettingService.SyncDelay.DailyLogsWorkSyncDelaySeconds, token, userRequested);
            var workLogDtos = response.Result;
            if (workLogDtos == null)
            {
                Logger.Log("Not merging results from Daily Logs Work Logs fetch since exception was thrown");
                return;
            }

            // The whole retrieved list is merged for this project item in one repository call,
            // before any attachments are handled.
            var retrievedWorkLogs = workLogDtos.Select(i => DailyLogWork.MapFromDto(i)).ToList();
            await WorkLogRepository.MergeWorkLogsForDailyLog(projectItem, retrievedWorkLogs, token).ConfigureAwait(false);

            // merge work log attachments
            foreach (var i in workLogDtos)
            {
                // A fresh DailyLogWork is mapped from each DTO only to give MergeAttachments the
                // work log's Id and ClientId. The DTO's ExternalId serves as the client id when
                // fixing ids on attachments that are still waiting to be sent.
                var mergeResultMsg = await MergeAttachments(i.Attachments, DailyLogWork.MapFromDto(i), token);
                await UpdateAttachmentEntityIds(i.ExternalId, i.Id, i.DailyLogId, token).ConfigureAwait(false);
                Logger.Log(mergeResultMsg);
            }

            // daily logs have equipment and personnel columns in the summary table that depend on these merges being done
            EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem , DailyLogSyncKey.EquipmentLogs));
            // Both keys are published even though this processor only fetched work logs, because
            // the summary depends on both merges.
            EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem , DailyLogSyncKey.WorkLogs));
        }

        /// <summary>
        /// Base class hook, which uses the same endpoint as the private overload below.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            return GetRequestUri((ProjectItemIdentifier) identifier);
        }

        private string GetRequestUri(ProjectItemIdentifier projectItem)
        {
            // Both pull paths and all push paths build their URI from the daily log endpoint name
            // "dailylogwork". Single-item requests append "/{Id}" to this base.
            return RequestUriBuilder.BuildEndpoint(projectItem, "dailylogwork");
        }

        public async Task PullItem(DailyLogWork item, bool userRequested, CancellationToken token)
        {
            // A work log with Id 0 has never reached the server, so there is nothing to fetch.
            // Work logs pending deletion are not refreshed either. The log text does not mention
            // the pending-delete case.
            if (item == null || item.Id == 0 || item.IsPendingDelete)
            {
                Logger.Log("[DAILYLOGWORK.PullItem]: DailyLogWork is null or has Id of 0, cannot pull work log");
                return;
            }

            // The parent daily log is loaded so its project item identifier can be built. Without
            // it the URI can't be formed and the pull stops.
            var dailyLog = await DailyLogRepository.ReadDailyLogById(item.DailyLogId, token).ConfigureAwait(false);
            if (dailyLog == null)
            {
                Logger.Log($"[DAILYLOGWORK.PullItem]: DailyLog with Id {item.DailyLogId} was not found, cannot pull work log");
                return;
            }

            var projectItem = new ProjectItemIdentifier(dailyLog);
            string requestUri = GetRequestUri(projectItem);
            // For example, a work log with Id 42 is fetched from the daily log endpoint followed
            // by "/42".
            requestUri += $"/{item.Id}";

            var response = await TryFetchRemoteEntities<DailyLogWorkDto>(requestUri, "dailylogwork", AppSettingService.SyncDelay.DailyLogsWorkSyncDelaySeconds, token, userRequested).ConfigureAwait(false);
            var workLogDto = response.Result;
            if (workLogDto == null)
            {
                Logger.Log("[DAILYLOGWORK.PullItem]: Not merging result from Daily Log individual work log fetch since exception was thrown");
                return;
            }
            var newWorkLog = DailyLogWork.MapFromDto(workLogDto);
            // Unlike the list pull, a single item is upserted directly rather than merged, and its
            // attachments are merged against the newly mapped work log.
            await WorkLogRepository.Upsert(newWorkLog, token).ConfigureAwait(false);
            var mergeResultMsg = await MergeAttachments(workLogDto.Attachments, newWorkLog, token).ConfigureAwait(false);
            Logger.Log(mergeResultMsg);

            EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem , DailyLogSyncKey.EquipmentLogs));
            Logger.Log($"Finished merge for DailyLog work log {workLogDto}");
            EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem , DailyLogSyncKey.WorkLogs));
        }

        /// <summary>
        /// Local attachments are read by the work log's Id and ClientId, and the server attachments
        /// are mapped with the work log's ClientId. A null DTO list becomes an empty list, so
        /// SimpleMerge always gets a list. The returned message is only logged by the callers.
        /// </summary>
        private async Task<string> MergeAttachments(IEnumerable<AttachmentDto> attachmentDtos, DailyLogWork workLog, CancellationToken token)
        {
            var identifier = new ProjectItemIdentifier(workLog.Id, workLog.ClientId);
            var localList = await AttachmentRepository.ReadAttachments(identifier, AttachmentEntityType.DailyLogWork, token).ConfigureAwait(false);
            var attachments = attachmentDtos?.Select(x => Attachment.MapFromDto(x, workLog.ClientId)).ToList() ?? new List<Attachment>();
            var mergeResultMsg = await AttachmentRepository.SimpleMerge(localList, attachments, token).ConfigureAwait(false);
            return mergeResultMsg;
        }

        #region Push
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            // The answer is true when at least one work log is pending send. Errored records are
            // not counted here.
            var pendingWorkLogs = await WorkLogRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            return pendingWorkLogs.Any();
        }

        /// <summary>
        /// The list holds pending records first, followed by records with a send error, each turned
        /// into a SyncingEntity for display or tracking.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingWork = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var erroredWork = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);
            var syncingWork = pendingWork.Select(CreateSyncingEntityFromWork).ToList();
            syncingWork.AddRange(erroredWork.Select(CreateSyncingEntityFromWork));

            return syncingWork;
        }

        private SyncingEntity CreateSyncingEntityFromWork(DailyLogWork work)
        {
            // The description is used as the entity's label, and the parent daily log's server id
            // and client id are attached as the owning work item.
            return new SyncingEntity(work, work.Id, work.Description, SyncableEntityType.DailyLogWork, work.DailyLogId, work.DailyLogClientId, WorkItemEntityType.DailyLog, work.EnterpriseId);
        }

        public async Task<PushResult> Push(CancellationToken token)
        {
            // Only one push may run at a time. A second request returns a Cancelled result instead
            // of waiting.
            bool pushLockObtained = TryGetPushLock();

            if (!pushLockObtained)
            {
                return FinishPush(PushResultType.Cancelled, "[DAILYLOGWORK.PUSH] Push already running. Ignoring new push request.");
            }

            // StartPushAsync runs inside the base class wrapper named for releasing the push lock
            // when an exception escapes.
            return await ReleasePushLockOnException(() => StartPushAsync(token)).ConfigureAwait(false);
        }

        // there is a possibility to have work logs with Daily Log Id == 0 in our database
        // if they're not fixed, this will cause crashes when trying to push
        // (basically, work logs and Daily Logs are getting synced in parallel, and work logs have a dependency)
        // adding this method to call in push; if the foreign Daily Log's Client Id is defined
        // and there are children with a Daily Log Id of 0 but the field is dirty, we'll update
        // that field. Next push, those children will not be delayed anymore
        public async Task ResolveChildrenWithMissingDailyLogIds(CancellationToken token)
        {
            // Work logs are grouped by parent client id so each parent daily log is looked up
            // once. For example, three orphaned work logs sharing client id G whose daily log now
            // has Id 88 all get DailyLogId 88 and are saved in one UpsertAll.
            var childrenWithNoDailyLogIds = await WorkLogRepository.GetAllRecordsWithoutADailyLogId(token);
            var groupedByDailyLog = childrenWithNoDailyLogIds?.GroupBy(x => x.DailyLogClientId).Select(grp => grp).ToList();
            if (groupedByDailyLog != null && groupedByDailyLog.Count > 0)
            {
                foreach (var workLogGroup in groupedByDailyLog)
                {
                    var dailyLog = await DailyLogRepository.ReadDailyLogByClientId(workLogGroup.Key, token).ConfigureAwait(false);
                    // A parent that is missing, or has not received a server id yet, leaves its
                    // children unchanged. They are retried on the next push.
                    if (dailyLog == null || dailyLog.Id == 0)
                    {
                        Logger.Log($"[DAILYLOG_WORK.RESOLVEMISSINGID] Can't rectify children for Daily Log {workLogGroup.Key}");
                        continue;
                    }
                    Logger.Log($"[DAILYLOG_WORK.RESOLVEMISSINGID] Rectifying {workLogGroup.Count()} work logs for daily log {dailyLog.Title}");
                    foreach (var workLog in workLogGroup)
                    {
                        workLog.DailyLogId = dailyLog.Id;
                    }
                    await WorkLogRepository.UpsertAll(workLogGroup.ToList(), token);
                }
            }
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[WORKLOG.PUSH] Push starting...");

            // The repair must run before the dirty records are read, so that repaired work logs
            // can go out as new records in this same push.
            await ResolveChildrenWithMissingDailyLogIds(token);

            var dirtyWorkLogs = await WorkLogRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            if (!dirtyWorkLogs.Any())
            {
                return FinishPush(PushResultType.Cancelled, "[DAILYLOGWORK.PUSH] No dirty records to push");
            }

            // The connection check uses CancellationToken.None, so it is not cut short by the
            // caller's token. It runs after the dirty check, so an offline device with nothing
            // dirty reports "No dirty records".
            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.Cancelled, "[DAILYLOGWORK.PUSH] Offline. Push aborted.");
            }

            try
            {

                // Records are split into three lists. New records have Id 0, are not pending
                // delete and have a known parent. Updated records have a server Id and are not
                // pending delete. Deleted records are every record pending delete, with or without
                // a server Id. For example, a new log with DailyLogId 0 is held back until its
                // parent has an id.
                string newWorkLogsError = await PushNewWorkLogsAsync(dirtyWorkLogs.Where(x => x.Id == 0 && !x.IsPendingDelete && x.DailyLogId != 0).ToList(), token);
                string updatedWorkLogsError = await PushUpdatedWorkLogsAsync(dirtyWorkLogs.Where(x => x.Id != 0 && !x.IsPendingDelete).ToList(), token);
                string deletedWorkLogsError = await DeleteWorkLogsAsync(dirtyWorkLogs.Where(x => x.IsPendingDelete).ToList(), token);

                if (newWorkLogsError != null || updatedWorkLogsError != null || deletedWorkLogsError != null)
                {
                    // All three steps run even when an earlier one fails. Only the first error in
                    // the order new, updated, deleted is reported.
                    return FinishPush(PushResultType.Error, newWorkLogsError ?? updatedWorkLogsError ?? deletedWorkLogsError);
                }

                return FinishPush(PushResultType.Success, "[DAILYLOGWORK.PUSH] Push Complete!");
            }
            catch (OperationCanceledException e)
            {
                // Guid.Empty in the event means no particular work log. A cancellation is reported
                // as an error but, unlike other exceptions, is not passed to LogException.
                EventAggregator.GetEvent<PostWorkLogEvent>().Publish(new ClientIdPostStateChanged(false, true, Guid.Empty));
                return FinishPush(PushResultType.Error, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);
                EventAggregator.GetEvent<PostWorkLogEvent>().Publish(new ClientIdPostStateChanged(false, true, Guid.Empty));
                return FinishPush(PushResultType.Error, e.Message);
            }
        }

        private async Task<string> PushNewWorkLogsAsync(List<DailyLogWork> workLogs, CancellationToken token)
        {
            // One POST per parent daily log carries all of that parent's new work logs as a list.
            // The reply holds one MobileResponse per item.
            var groupedByDailyLog = workLogs.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();

            foreach (var workLogGroup in groupedByDailyLog)
            {
                var dailyLog = await DailyLogRepository.ReadDailyLogById(workLogGroup.Key, token);
                if (dailyLog == null)
                {
                    // Returning here skips the remaining groups and reports this message as the
                    // push error.
                    return $"[DAILYLOGWORK.PUSHNEW] Can't build a project item identifier for Daily Log {workLogGroup.Key}";
                }
                var dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                string requestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogwork");

                var workLogDtos = workLogGroup.Select(x => DailyLogWork.MapToDto(x)).ToList();
                Logger.Log($"[DAILYLOGWORK.PUSHNEW] Posting {workLogDtos.Count} work logs for daily log {dailyLog.Title}");
                try
                {
                    var results = await RestService.Post<List<DailyLogWorkDto>, List<MobileResponse<DailyLogWorkDto>>>(requestUri, workLogDtos, token).ConfigureAwait(false);
                    foreach (var res in results)
                    {
                        if (res.Result != null)
                        {
                            // Attachments waiting to be sent for a newly created work log get its
                            // new server ids before its result is processed.
                            await UpdateAttachmentEntityIds(res.Result.ExternalId, res.Result.Id, res.Result.DailyLogId, token).ConfigureAwait(false);
                        }
                        await ProcessPushResult(res, "posting", token);
                    }
                }
                catch (ServerErrorException)
                {
                    // A server error fails the whole batch, so every work log in the POST is
                    // marked failed and given a server-error team error.
                    foreach (var workLogDto in workLogDtos)
                    {
                        await ProcessServerError(workLogDto, token);
                    }
                }
            }
            return null;
        }

        private async Task<string> PushUpdatedWorkLogsAsync(List<DailyLogWork> workLogs, CancellationToken token)
        {
            var groupedByDailyLog = workLogs.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();

            foreach (var workLogGroup in groupedByDailyLog)
            {
                var dailyLog = await DailyLogRepository.ReadDailyLogById(workLogGroup.Key, token);
                if (dailyLog == null)
                {
                    return $"[DAILYLOGWORK.PUSHUPDATES] Can't build a project item identifier for Daily Log {workLogGroup.Key}";
                }
                var dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                string baseRequestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogwork");

                Logger.Log($"[DAILYLOGWORK.PUSHUPDATES] Putting {workLogGroup.Count()} work logs for daily log {dailyLog.Title}");

                foreach (var workLog in workLogGroup)
                {
                    // Updates are sent one PUT at a time. A server error on one work log does not
                    // stop the others in the group.
                    var workLogDto = DailyLogWork.MapToDto(workLog);
                    try
                    {
                        string requestUri = baseRequestUri + $"/{workLog.Id}";
                        var updateResult = await RestService.Put<DailyLogWorkDto, MobileResponse<DailyLogWorkDto>>(requestUri, workLogDto, token);
                        await ProcessUpdateResult(updateResult, workLog, "Update Work Log", token).ConfigureAwait(false);
                    }
                    catch (ServerErrorException)
                    {
                        await ProcessServerError(workLogDto, token);
                    }
                }
            }
            return null;
        }

        private async Task<string> DeleteWorkLogsAsync(List<DailyLogWork> workLogs, CancellationToken token)
        {
            var groupedByDailyLog = workLogs.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();

            foreach (var workLogGroup in groupedByDailyLog)
            {
                var dailyLog = await DailyLogRepository.ReadDailyLogById(workLogGroup.Key, token).ConfigureAwait(false);
                if (dailyLog == null)
                {
                    return $"[DAILYLOGWORK.DELETE] Can't build a project item identifier for Daily Log {workLogGroup.Key}";
                }
                var dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                string baseRequestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogwork");

                Logger.Log($"[DAILYLOGWORK.DELETE] Deleting {workLogGroup.Count()} work logs for daily log {dailyLog.Title}");

                foreach (var workLog in workLogGroup)
                {
                    // A record with Id 0 never reached the server, so it skips the DELETE call but
                    // is still finalized locally.
                    bool shouldDelete = true;
                    if (workLog.Id != 0)
                    {
                        try
                        {
                            string requestUri = baseRequestUri + $"/{workLog.Id}";
                            var deleteResult = await RestService.Delete<MobileResponse<object>>(requestUri, token);
                            // An error reply still lets the local record be finalized. Only errors
                            // other than "Not Found" are logged, since "Not Found" means the
                            // server copy is already gone.
                            if (deleteResult.HasError && !deleteResult.ErrorMessage.Contains("Not Found"))
                            {
                                Logger.Log($"[DAILYLOGWORK.DELETE] Error while deleting {workLog}: {deleteResult.ErrorMessage}");
                            }
                        }
                        catch (ServerErrorException)
                        {
                            // Only a server exception keeps the record pending, so the delete is
                            // tried again on a later push.
                            shouldDelete = false;
                            Logger.Log($"[DAILYLOGWORK.DELETE] Server Error while deleting {workLog}");
                        }
                    }

                    if (shouldDelete)
                    {
                        Logger.Log($"[DAILYLOGWORK.DELETE] Updating {workLog} as deleted");
                        // The record is finalized through UpdateFromServer, the same call used for
                        // successful sends.
                        await WorkLogRepository.UpdateFromServer(workLog, token).ConfigureAwait(false);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// POST results go through here. The action text only labels the error log.
        /// </summary>
        private async Task ProcessPushResult(MobileResponse<DailyLogWorkDto> result, string action, CancellationToken token)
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

        private async Task ProcessPushSuccess(DailyLogWorkDto workLogResult, CancellationToken token)
        {
            Logger.Log($"[DAILYLOGWORK.PUSH] Updating {workLogResult} as sent");
            // The server copy, with its assigned Id, replaces the local record. The item's old
            // team errors are cleared and success events are published for this client id and for
            // project items in general.
            var sentWorkLog = DailyLogWork.MapFromDto(workLogResult);
            await WorkLogRepository.UpdateFromServer(sentWorkLog, token).ConfigureAwait(false);
            await TeamErrorRepository.DeleteItemTeamErrors(sentWorkLog.ClientId, token).ConfigureAwait(false);
            EventAggregator.GetEvent<PostWorkLogEvent>().Publish(new ClientIdPostStateChanged(false, false, sentWorkLog.ClientId));
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, false, default(ProjectItemIdentifier)));
        }

        private async Task ProcessPushError(MobileResponse<DailyLogWorkDto> result, string action, CancellationToken token)
        {
            Logger.Log("[DAILYLOGWORK.PUSH] Errors from " + action);
            // Only the ItemClientId of the first team error is marked as failed to send. With no
            // team errors, nothing is marked and the event carries Guid.Empty.
            var errors = result.TeamErrors?.Select(TeamError.MapFromDto).ToList();
            var relatedWorkLogClientId = Guid.Empty;
            if (errors != null && errors.Any())
            {
                relatedWorkLogClientId = errors.First().ItemClientId;
                await WorkLogRepository.UpdateFailedToSend(relatedWorkLogClientId, token).ConfigureAwait(false);
                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }
            Telemetry.TrackEvent("DailyLogModule", "DailyLogWorkSyncProcessor", "PushError");
            EventAggregator.GetEvent<PostWorkLogEvent>().Publish(new ClientIdPostStateChanged(false, true, relatedWorkLogClientId));
        }

        /// <summary>
        /// PUT results can also come back "Not Found", meaning the work log no longer exists on the
        /// server, so the local copy is deleted instead of being marked as errored.
        /// </summary>
        private async Task ProcessUpdateResult(MobileResponse<DailyLogWorkDto> result, DailyLogWork updatedWorkLog, string action, CancellationToken token)
        {
            if (!result.HasError)
            {
                await ProcessPushSuccess(result.Result, token);
            }
            else if (result.ErrorMessage.Contains("Not Found"))
            {
                await ProcessNotFoundError(updatedWorkLog, token);
            }
            else
            {
                await ProcessPushError(result, action, token);
            }
        }

        private async Task UpdateAttachmentEntityIds(Guid? entityClientId, long entityId, long dailyLogId, CancellationToken token)
        {
            // Without a client id there is no way to find the attachments, so nothing is done.
            if (!entityClientId.HasValue)
                return;
            var pendingAttachments = await AttachmentRepository.GetAllAttachmentsPendingSendByItemClientId(entityClientId.Value, AttachmentEntityType.DailyLogWork, token).ConfigureAwait(false);
            if (pendingAttachments != null)
            {
                foreach (var pendingAttachment in pendingAttachments)
                {
                    // Each pending attachment is given both the parent daily log id and the work
                    // log id as strings, which it needs before it can be sent.
                    pendingAttachment.SetEntityIdentifiers(new Dictionary<AttachmentEntityType, string>
                    {
                        { AttachmentEntityType.DailyLog, dailyLogId.ToString() },
                        { AttachmentEntityType.DailyLogWork, entityId.ToString() }
                    });
                }
                await AttachmentRepository.UpsertAll(pendingAttachments, token).ConfigureAwait(false);
                // A background push is started whenever the repository returns a list, even an
                // empty one.
                SyncManager.StartBackgroundPush(true);
            }
        }

        private async Task ProcessNotFoundError(DailyLogWork deletedWorkLog, CancellationToken token)
        {
            Logger.Log($"[DAILYLOGWORK.PUSH] Updating {deletedWorkLog} as deleted");
            // The local work log is removed outright, its team errors are cleared, and a non-error
            // post event is published for its client id.
            await WorkLogRepository.Delete(deletedWorkLog, token);
            await TeamErrorRepository.DeleteItemTeamErrors(deletedWorkLog.ClientId, token).ConfigureAwait(false);
            EventAggregator.GetEvent<PostWorkLogEvent>().Publish(new ClientIdPostStateChanged(false, false, deletedWorkLog.ClientId));
        }

        private async Task ProcessServerError(DailyLogWorkDto workLogDto, CancellationToken token)
        {
            Logger.Log("[DAILYLOGWORK.PUSH] Server Error");
            // The DTO's ExternalId is used as the work log's client id.
            var workLogClientId = workLogDto.ExternalId.Value;
            await WorkLogRepository.UpdateFailedToSend(workLogClientId, token).ConfigureAwait(false);
            var errors = new List<TeamError>
            {
                new TeamError
                {
                    // A single synthetic team error is recorded, with both ClientId and
                    // ItemClientId set to the work log's client id, so the UI can show the failure
                    // against that item.
                    ClientId = workLogClientId,
                    ItemClientId = workLogClientId,
                    Message = "Server Internal Error"
                }
            };
            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            EventAggregator.GetEvent<PostWorkLogEvent>().Publish(new ClientIdPostStateChanged(false, true, workLogDto.ExternalId.Value));
        }

        #endregion
    }
}
