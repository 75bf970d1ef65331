/*
 * Synchronizes daily log equipment records between the local repositories and the server. Pull
 * first pulls the project's equipment, then fetches the daily log equipment list, merges it and
 * its attachments locally, and publishes sync-success events; PullItem does the same for a single
 * record. Push takes a push lock, then StartPushAsync repairs missing daily log and equipment ids,
 * splits the pending records into new, updated and deleted sets, and sends each set grouped by
 * daily log. Server responses are routed to success, not-found or error handlers that update the
 * local record and its team errors and publish PostEquipmentLogEvent. After a post or pull,
 * pending attachments are tagged with the server ids and a background push is started.
 */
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
    /// Dependencies are filled by Unity property injection after construction;
    /// GetCurrentlyPushingAndErrored reads through the base Repository, while the other methods use
    /// EquipmentRepository.
    /// </summary>
    public class DailyLogEquipmentSyncProcessor : BaseSyncProcessor<IDailyLogEquipmentRepository, DailyLogEquipment>, IDailyLogEquipmentSyncProcessor
    {
        /// <summary>
        /// Used for every local read and write of equipment logs, and also to look up Equipment
        /// records by server id or client id.
        /// </summary>
        [Dependency]
        public IDailyLogEquipmentRepository EquipmentRepository { get; set; }

        /// <summary>
        /// Resolves a daily log from its server id or client id; the daily log supplies the project
        /// item identifier from which every endpoint is built.
        /// </summary>
        [Dependency]
        public IDailyLogRepository DailyLogRepository { get; set; }

        /// <summary>
        /// Receives per-item errors when a push fails; they are cleared again when the item later
        /// succeeds or is found deleted on the server.
        /// </summary>
        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }
        /// <summary>
        /// Reads, merges and re-tags attachments owned by equipment logs.
        /// </summary>
        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }
        /// <summary>
        /// Pulled before the equipment logs so that MapFromDto can find the Equipment a log refers
        /// to and fill in its client id.
        /// </summary>
        [Dependency]
        public IEquipmentSyncProcessor EquipmentSyncProcessor { get; set; }

        /// <summary>
        /// Only used to start a background push after pending attachments receive their server ids.
        /// </summary>
        [Dependency]
        public ISyncManager SyncManager { get; set; }

        /// <summary>
        /// The identifier must be a ProjectItemIdentifier; the cast throws InvalidCastException for
        /// any other type.
        /// </summary>
        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            ProjectItemIdentifier projectIdentifier = (ProjectItemIdentifier)identifier;
            if (!projectIdentifier.IsEmpty())
            {
                // pull equipment
                await EquipmentSyncProcessor.Pull(userRequested, projectIdentifier.ProjectIdentifier, token);
                // Runs only after the equipment pull has finished, for the ordering reason given
                // on EquipmentSyncProcessor.
                await PullDailyLogEquipment(userRequested, identifier, token);
            }
            else
            {
                // With an empty identifier neither equipment nor equipment logs are fetched.
                Logger.Log("[DAILYLOGEQUIPMENT.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");
            }
        }

        /// <summary>
        /// Only a record that already has a server id and is not pending delete is fetched;
        /// local-only and deletion-pending records are skipped with a log line.
        /// </summary>
        public async Task PullItem(DailyLogEquipment item, bool userRequested, CancellationToken token)
        {
            if (item != null && item.Id != 0 && !item.IsPendingDelete)
            {
                // The parent daily log is read by its server id; without it no project item
                // identifier, and so no URI, can be built.
                DailyLog dailyLog = await DailyLogRepository.ReadDailyLogById(item.DailyLogId, token);
                if (dailyLog != null)
                {
                    ProjectItemIdentifier projectItem = new ProjectItemIdentifier(dailyLog);
                    string requestUri = GetRequestUri(projectItem);
                    // The single-record URI is the collection endpoint plus the record's server
                    // id, for example the daily log's endpoint followed by /42 when item.Id is 42.
                    requestUri = requestUri + $"/{item.Id}";

                    SyncIdentifier<DailyLogEquipmentDto> response = await TryFetchRemoteEntities<DailyLogEquipmentDto>(requestUri, "dailylogequipment", 
                        AppSettingService.SyncDelay.DailyLogsEquipmentSyncDelaySeconds, token, userRequested);
                    DailyLogEquipmentDto result = response.Result;

                    // A null result means nothing is upserted, no attachments are merged and no
                    // events are published.
                    if (result == null)
                    {
                        Logger.Log($"[DAILYLOGEQUIPMENT.PullItem]: Not merging result from Daily Log individual work log fetch since exception was thrown");
                        return;
                    }

                    // Uses the local MapFromDto, so EquipmentClientId is filled in when the
                    // referenced Equipment exists locally.
                    DailyLogEquipment newEquipmentLog = await MapFromDto(result, token);

                    // The record is upserted before the attachment merge, which identifies the
                    // owner by this record's Id and ClientId.
                    await EquipmentRepository.Upsert(newEquipmentLog, token);
                    string mergeResultMsg =  await MergeAttachments(result.Attachments, newEquipmentLog, token).ConfigureAwait(false);
                    Logger.Log(mergeResultMsg);
                    // Listeners are told separately that equipment logs and attachments for this
                    // project item were synchronized.
                    EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.EquipmentLogs));

                    Logger.Log($"Finished merge for DailyLog equipment log {result}");
                    EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.Attachments));
                }
                else
                {
                    Logger.Log($"[DAILYLOGEQUIPMENT.PullItem]: DailyLog with Id {item.DailyLogId} was not found, cannot pull equipment log");
                }
            }
            else
            {
                Logger.Log($"[DAILYLOGEQUIPMENT.PullItem]: DailyLogEquipment is null or has Id of 0, cannot pull equipment log");
            }
        }

        /// <summary>
        /// Reads the local attachments for the equipment log, maps the server DTOs with the log's
        /// ClientId as owner, and lets SimpleMerge reconcile the two lists; its message is returned
        /// for logging. A null DTO list becomes an empty list, so the merge still runs against an
        /// empty remote set.
        /// </summary>
        private async Task<string> MergeAttachments(IEnumerable<AttachmentDto> attachmentDtos, DailyLogEquipment equipmentLog, CancellationToken token)
        {
            ProjectItemIdentifier identifier = new ProjectItemIdentifier(equipmentLog.Id, equipmentLog.ClientId);

            List<Attachment> localList =
                await AttachmentRepository.ReadAttachments(identifier, AttachmentEntityType.DailyLogEquipment, token).ConfigureAwait(false);

            List<Attachment> attachments = attachmentDtos?.Select(x => Attachment.MapFromDto(x, equipmentLog.ClientId)).ToList() ?? new List<Attachment>();
            string mergeResultMsg = await AttachmentRepository.SimpleMerge(localList, attachments, token).ConfigureAwait(false);

            return mergeResultMsg;
        }

        /// <summary>
        /// Pending records are listed before errored ones; the two results are concatenated without
        /// de-duplication, so a record returned by both queries appears twice.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            List<DailyLogEquipment> pendingEquipment = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            List<DailyLogEquipment> erroredEquipment = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);

            List<SyncingEntity> syncingEquipment = pendingEquipment.Select(CreateSyncingEntityFromEquipment).ToList();
            syncingEquipment.AddRange(erroredEquipment.Select(CreateSyncingEntityFromEquipment));

            return syncingEquipment;
        }

        /// <summary>
        /// Each entry carries the log's own id and description plus its parent daily log's server
        /// id and client id, tagged with the DailyLog work item type.
        /// </summary>
        private SyncingEntity CreateSyncingEntityFromEquipment(DailyLogEquipment equipment)
        {
            return new SyncingEntity(equipment, equipment.Id, equipment.Description, SyncableEntityType.DailyLogEquipment, 
                equipment.DailyLogId, equipment.DailyLogClientId, WorkItemEntityType.DailyLog, equipment.EnterpriseId);
        }

        /// <summary>
        /// When the push lock is already held the request returns Skipped without touching any
        /// record.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            bool pushLockObtained = TryGetPushLock();
            if (pushLockObtained)
            {
                try
                {
                    return await StartPushAsync(token).ConfigureAwait(false);
                }
                catch (OperationCanceledException e)
                {
                    // Cancellation is reported as an error result without logging the exception;
                    // any other exception is logged first.
                    return FinishPush(PushResultType.Error, e.Message);
                }
                catch (Exception e)
                {
                    LogException(e);
                    return FinishPush(PushResultType.Error, e.Message);
                }
            }

            return FinishPush(PushResultType.Skipped, "[DAILYLOGWORK.PUSH] Push already running. Ignoring new push request.");
        }

        /// <summary>
        /// Records created before their daily log had a server id carry only DailyLogClientId. They
        /// are grouped by that client id, and when the daily log now has a server id it is copied
        /// to every child and the whole group is written back. For example, three logs with the
        /// same DailyLogClientId whose daily log now has Id 17 all receive DailyLogId 17 in one
        /// UpsertAll.
        /// </summary>
        public async Task ResolveChildrenWithMissingDailyLogIds(CancellationToken token)
        {
            List<DailyLogEquipment> childrenWithNoDailyLogIds =
                await EquipmentRepository.GetAllRecordsWithoutADailyLogId(token);

            // The null-conditional means a null list from the repository leaves groupedByDailyLog
            // null and the method does nothing.
            List<IGrouping<Guid, DailyLogEquipment>> groupedByDailyLog = childrenWithNoDailyLogIds?.GroupBy(x => x.DailyLogClientId).Select(grp => grp).ToList();

            if (groupedByDailyLog != null && groupedByDailyLog.Count > 0)
            {
                foreach (IGrouping<Guid, DailyLogEquipment> equipmentLogGroup in groupedByDailyLog)
                {
                    DailyLog dailyLog = await DailyLogRepository.ReadDailyLogByClientId(equipmentLogGroup.Key, token).ConfigureAwait(false);

                    // A daily log that is missing or still unsynced leaves its group untouched
                    // until a later call.
                    if (dailyLog == null || dailyLog.Id == 0)
                    {
                        Logger.Log(
                            $"[DAILYLOG_EQUIPMENT.RESOLVEMISSINGID] Can't rectify children for Daily Log {equipmentLogGroup.Key}");
                        continue;
                    }

                    Logger.Log(
                        $"[DAILYLOG_EQUIPMENT.RESOLVEMISSINGID] Rectifying {equipmentLogGroup.Count()} equipment logs for daily log {dailyLog.Title}");

                    foreach (DailyLogEquipment equipmentLog in equipmentLogGroup)
                    {
                        equipmentLog.DailyLogId = dailyLog.Id;
                    }

                    await EquipmentRepository.UpsertAll(equipmentLogGroup.ToList(), token);
                }
            }
        }

        /// <summary>
        /// Only records with EquipmentId 0 are looked up, by EquipmentClientId; the id is copied
        /// only when the Equipment itself has a server id. The objects in the passed list are
        /// changed in place, so the caller's later filter sees the repaired ids.
        /// </summary>
        private async Task ResolveEquipmentLogsWithMissingEquipmentIds(List<DailyLogEquipment> equipmentLogs, CancellationToken token)
        {
            foreach (DailyLogEquipment equipmentLog in equipmentLogs)
            {
                if (equipmentLog.EquipmentId == 0)
                {
                    Equipment equipment = await EquipmentRepository.GetEquipmentForEquipmentLog(equipmentLog.EquipmentClientId, token);
                    if (equipment != null)
                    {
                        if (equipment.Id != 0)
                        {
                            Logger.Log($"[DAILYLOG_EQUIPMENT.RESOLVEMISSING_EQUIPMENTID] Rectifying Equipment {equipment.ClientId} for Equipment Log {equipmentLog.ClientId}");
                            equipmentLog.EquipmentId = equipment.Id;
                            await EquipmentRepository.Upsert(equipmentLog, token);
                        }
                        else
                        {
                            Logger.Log($"[DAILYLOG_EQUIPMENT.RESOLVEMISSING_EQUIPMENTID] Can't rectify Equipment for Equipment Log {equipmentLog.ClientId}. Equipment record {equipment.ClientId} not synchronized");
                        }
                    }
                    else
                    {
                        Logger.Log($"[DAILYLOG_EQUIPMENT.RESOLVEMISSING_EQUIPMENTID] Can't rectify Equipment for Equipment Log {equipmentLog.ClientId}. Equipment record not found");
                    }
                }
            }
        }

        /// <summary>
        /// Daily log ids are repaired first so that records fixed here pass the DailyLogId filter
        /// for new records below.
        /// </summary>
        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[EQUIPMENTLOG.PUSH] Push starting...");

            await ResolveChildrenWithMissingDailyLogIds(token);

            // Pending records are loaded after the repair, so they reflect the ids just written.
            List<DailyLogEquipment> dirtyEquipmentLogs = await EquipmentRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false);

            bool noRecordsToSend = !dirtyEquipmentLogs.Any();
            // With nothing pending the push is skipped before any connectivity check.
            if (noRecordsToSend)
            {
                return FinishPush(PushResultType.Skipped, "[DAILYLOGEQUIPMENT.PUSH] No dirty records to push");
            }

            // The connectivity check is given CancellationToken.None, so the caller's token cannot
            // cancel the check itself.
            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.Skipped, "[DAILYLOGEQUIPMENT.PUSH] Offline. Push aborted.");
            }

            try
            {
                // Records still lacking an equipment server id after this step are excluded from
                // every push set and stay pending.
                await ResolveEquipmentLogsWithMissingEquipmentIds(dirtyEquipmentLogs, token);

                // don't include any records that do not have equipment ids
                dirtyEquipmentLogs = dirtyEquipmentLogs.Where(el => el.EquipmentId != 0).ToList();

                // New records need Id 0, no pending delete and a daily log server id; new records
                // whose daily log is unsynced wait. Updates are synced records not pending delete;
                // deletes are every pending-delete record, including unsynced ones. All three
                // steps run even when an earlier one returned an error.
                string newEquipmentLogsError = await PushNewEquipmentLogsAsync(dirtyEquipmentLogs.Where(x => x.Id == 0 && !x.IsPendingDelete && x.DailyLogId != 0).ToList(), token);
                string updatedEquipmentLogsError = await PushUpdatedEquipmentLogsAsync(dirtyEquipmentLogs.Where(x => x.Id != 0 && !x.IsPendingDelete).ToList(), token);
                string deletedEquipmentLogsError = await DeleteEquipmentLogsAsync(dirtyEquipmentLogs.Where(x => x.IsPendingDelete).ToList(), token);

                if (newEquipmentLogsError != null || updatedEquipmentLogsError != null || deletedEquipmentLogsError != null)
                {
                    // The first non-null message in the order new, updated, deleted becomes the
                    // reported error.
                    return FinishPush(PushResultType.Error, newEquipmentLogsError ?? updatedEquipmentLogsError ?? deletedEquipmentLogsError);
                }

                return FinishPush(PushResultType.Successful, "[DAILYLOGEQUIPMENT.PUSH] Push Complete!");
            }
            catch (OperationCanceledException e)
            {
                // Guid.Empty marks a failure that is not tied to one equipment log.
                EventAggregator.GetEvent<PostEquipmentLogEvent>().Publish(new ClientIdPostStateChanged(false, true, Guid.Empty));
                return FinishPush(PushResultType.Error, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);
                EventAggregator.GetEvent<PostEquipmentLogEvent>().Publish(new ClientIdPostStateChanged(false, true, Guid.Empty));
                return FinishPush(PushResultType.Error, e.Message);
            }
        }

        /// <summary>
        /// Records are grouped by daily log server id. A missing daily log returns an error at once
        /// and leaves later groups unprocessed. Synced records get a DELETE request; unsynced ones
        /// (Id 0) have no server copy and are only marked locally.
        /// </summary>
        private async Task<string> DeleteEquipmentLogsAsync(List<DailyLogEquipment> equipmentLogs, CancellationToken token)
        {
            List<IGrouping<long, DailyLogEquipment>> groupedByDailyLog = equipmentLogs.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();
            foreach (IGrouping<long, DailyLogEquipment> equipmentLogGroup in groupedByDailyLog)
            {
                DailyLog dailyLog = await DailyLogRepository.ReadDailyLogById(equipmentLogGroup.Key, token).ConfigureAwait(false);
                if (dailyLog == null)
                {
                    return
                        $"[DAILYLOGEQUIPMENT.DELETE] Can't build a project item identifier for Daily Log {equipmentLogGroup.Key}";
                }

                ProjectItemIdentifier dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);

                string baseRequestUri =
                    RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogequipment");

                Logger.Log(
                    $"[DAILYLOGEQUIPMENT.DELETE] Deleting {equipmentLogGroup.Count()} equipment logs for daily log {dailyLog.Title}");

                foreach (DailyLogEquipment equipmentLog in equipmentLogGroup)
                {
                    bool shouldDelete = true;
                    if (equipmentLog.Id != 0)
                    {
                        try
                        {
                            // Only delete equipment logs that are synced
                            string requestUri = baseRequestUri + $"/{equipmentLog.Id}";
                            MobileResponse<object> deleteResult = await RestService.Delete<MobileResponse<object>>(requestUri, token);

                            // A "Not Found" error means the record is already gone on the server
                            // and is treated like success; other errors are only logged, and the
                            // record is still marked deleted locally.
                            if (deleteResult.HasError && !deleteResult.ErrorMessage.Contains("Not Found"))
                            {
                                Logger.Log($"[DAILYLOGEQUIPMENT.DELETE] Error while deleting {equipmentLog}: {deleteResult.ErrorMessage}");
                            }
                        }
                        catch (ServerErrorException)
                        {
                            // Only a ServerErrorException keeps the record pending so the delete
                            // is retried on a later push.
                            shouldDelete = false;
                            Logger.Log($"[DAILYLOGEQUIPMENT.DELETE] Server Error while deleting {equipmentLog}");
                        }
                    }

                    if (shouldDelete)
                    {
                        Logger.Log($"[DAILYLOGEQUIPMENT.DELETE] Updating {equipmentLog} as deleted");
                        // UpdateFromServer receives the pending-delete record itself, completing
                        // the local side of the deletion.
                        await EquipmentRepository.UpdateFromServer(equipmentLog, token).ConfigureAwait(false);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Each synced record is sent by PUT to the daily log's endpoint plus its id. A server
        /// error on one record is recorded and the loop continues with the next; a missing daily
        /// log returns an error and stops the method.
        /// </summary>
        private async Task<string> PushUpdatedEquipmentLogsAsync(List<DailyLogEquipment> equipmentLogs, CancellationToken token)
        {
            List<IGrouping<long, DailyLogEquipment>> groupedWorkLogs = equipmentLogs.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();

            foreach (IGrouping<long, DailyLogEquipment> equipmentLogGroup in groupedWorkLogs)
            {
                DailyLog dailyLog = await DailyLogRepository.ReadDailyLogById(equipmentLogGroup.Key, token);
                if (dailyLog == null)
                {
                    return $"[DAILYLOGEQUIPMENT.PUSHUPDATES] Can't build a project item identifier for Daily Log {equipmentLogGroup.Key}";
                }

                ProjectItemIdentifier dailyLogItemIdentifier =
                    new ProjectItemIdentifier(dailyLog);

                string baseRequestUri =
                    RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogequipment");

                Logger.Log(
                    $"[DAILYLOGEQUIPMENT.PUSHUPDATES] Putting {equipmentLogGroup.Count()} equipment logs for daily log {dailyLog.Title}");

                foreach (DailyLogEquipment equipmentLog in equipmentLogGroup)
                {
                    // The DTO is built before the try so the catch can still report the record's
                    // client id.
                    DailyLogEquipmentDto equipmentLogDto = DailyLogEquipment.MapToDto(equipmentLog);
                    try
                    {
                        string requestUri = baseRequestUri + $"/{equipmentLog.Id}";

                        MobileResponse<DailyLogEquipmentDto> updateResult = await RestService
                            .Put<DailyLogEquipmentDto, MobileResponse<DailyLogEquipmentDto>>(
                                requestUri, equipmentLogDto, token);

                        // Routes the response to success, local delete on "Not Found", or error
                        // handling.
                        await ProcessUpdateResult(updateResult, equipmentLog, "Update Equipment Log", token).ConfigureAwait(false);
                    }
                    catch (ServerErrorException)
                    {
                        await ProcessServerError(equipmentLogDto, token);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Each daily log's new records are posted together as one list, and a list of responses is
        /// expected back, each handled in turn. A ServerErrorException fails the whole group, so
        /// every DTO in it is recorded as failed.
        /// </summary>
        private async Task<string> PushNewEquipmentLogsAsync(List<DailyLogEquipment> equipmentLogs, CancellationToken token)
        {
            List<IGrouping<long, DailyLogEquipment>> groupedByDailyLog = equipmentLogs.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();

            foreach (IGrouping<long, DailyLogEquipment> equipmentLogGroup in groupedByDailyLog)
            {
                DailyLog dailyLog = await DailyLogRepository.ReadDailyLogById(equipmentLogGroup.Key, token);

                if (dailyLog == null)
                {
                    return
                        $"[DAILYLOGEQUIPMENT.PUSHNEW] Can't build a project item identifier for Daily Log {equipmentLogGroup.Key}";
                }

                ProjectItemIdentifier dailyLogItemIdentifier =
                    new ProjectItemIdentifier(dailyLog);

                string requestUri =
                    RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylogequipment");

                List<DailyLogEquipmentDto> equipmentLogDtos = equipmentLogGroup.Select(x => DailyLogEquipment.MapToDto(x)).ToList();

                Logger.Log(
                    $"[DAILYLOGEQUIPMENT.PUSHNEW] Posting {equipmentLogDtos.Count} equipment logs for daily log {dailyLog.Title}");

                try
                {
                    List<MobileResponse<DailyLogEquipmentDto>> results =
                        await RestService
                            .Post<List<DailyLogEquipmentDto>,
                                List<MobileResponse<DailyLogEquipmentDto>>>(requestUri,
                                equipmentLogDtos, token).ConfigureAwait(false);

                    foreach (MobileResponse<DailyLogEquipmentDto> mobileResponse in results)
                    {
                        // Pending attachments receive the new server ids before the result is
                        // processed; a response without a Result skips this but is still
                        // processed.
                        if (mobileResponse.Result != null)
                            await UpdateAttachmentEntityIds(mobileResponse.Result.ClientId, mobileResponse.Result.Id, mobileResponse.Result.DailyLogId, token).ConfigureAwait(false);
                        await ProcessPushResult(mobileResponse, "posting", token);
                    }
                }
                catch (ServerErrorException)
                {
                    foreach (DailyLogEquipmentDto workLogDto in equipmentLogDtos)
                    {
                        await ProcessServerError(workLogDto, token);
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Marks the record as failed, stores one team error carrying the record's client id and
        /// publishes the failure. The DTO must carry a ClientId, since .Value throws when it is
        /// null.
        /// </summary>
        private async Task ProcessServerError(DailyLogEquipmentDto equipmentDto, CancellationToken token)
        {
            Logger.Log($"[DAILYLOGEQUIPMENT.PUSH] Server Error");
            Guid equipmentLogClientId = equipmentDto.ClientId.Value;
            await EquipmentRepository.UpdateFailedToSend(equipmentLogClientId, token).ConfigureAwait(false);
            List<TeamError> errors = new List<TeamError>()
            {
                new TeamError()
                {
                    ClientId = equipmentLogClientId,
                    ItemClientId = equipmentLogClientId,
                    Message = "Server Internal Error"
                }
            };

            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            EventAggregator.GetEvent<PostEquipmentLogEvent>().Publish(new ClientIdPostStateChanged(false, true, equipmentDto.ClientId.Value));
        }

        /// <summary>
        /// Used only for PUT responses: success goes to ProcessPushSuccess, an error message
        /// containing "Not Found" deletes the local copy, and any other error goes to
        /// ProcessPushError.
        /// </summary>
        private async Task ProcessUpdateResult(MobileResponse<DailyLogEquipmentDto> result, DailyLogEquipment updatedEquipmentLog, string action, CancellationToken token)
        {
            if (!result.HasError)
            {
                await ProcessPushSuccess(result.Result, token);
                return;
            }
            else if (result.ErrorMessage.Contains("Not Found"))
            {
                await ProcessNotFoundError(updatedEquipmentLog, token);
                return;
            }

            await ProcessPushError(result, action, token);
        }

        /// <summary>
        /// The record marked as failed is taken from the ItemClientId of the first team error. When
        /// the response has no team errors nothing is marked failed and the event carries
        /// Guid.Empty; the telemetry event is tracked in every case.
        /// </summary>
        private async Task ProcessPushError(MobileResponse<DailyLogEquipmentDto> result, string action, CancellationToken token)
        {
            Logger.Log("[DAILYLOGEQUIPMENT.PUSH] Errors from " + action);
            List<TeamError> errors = result.TeamErrors?.Select(TeamError.MapFromDto).ToList();
            Guid relatedEquipmentLogClientId = Guid.Empty;

            if (errors != null && errors.Any())
            {
                relatedEquipmentLogClientId = errors.First().ItemClientId;
                await EquipmentRepository.UpdateFailedToSend(relatedEquipmentLogClientId, token).ConfigureAwait(false);

                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }

            Telemetry.TrackEvent("DailyLogModule", "DailyLogEquipmentSyncProcessor", "PushError");
            EventAggregator.GetEvent<PostEquipmentLogEvent>().Publish(
                new ClientIdPostStateChanged(false, true, relatedEquipmentLogClientId));
        }

        /// <summary>
        /// The server no longer has the record, so the local copy and its team errors are removed
        /// and listeners are told the post did not fail.
        /// </summary>
        private async Task ProcessNotFoundError(DailyLogEquipment deletedEquipmentLog, CancellationToken token)
        {
            Logger.Log($"[DAILYLOGEQUIPMENT.PUSH] Updating {deletedEquipmentLog} as deleted");
            await EquipmentRepository.Delete(deletedEquipmentLog, token);
            await TeamErrorRepository.DeleteItemTeamErrors(deletedEquipmentLog.ClientId, token).ConfigureAwait(false);
            EventAggregator.GetEvent<PostEquipmentLogEvent>().Publish(
                new ClientIdPostStateChanged(false, false, deletedEquipmentLog.ClientId));
        }

        /// <summary>
        /// The server's DTO, with EquipmentClientId resolved locally, replaces the local record
        /// through UpdateFromServer, and any earlier team errors for the record are cleared.
        /// </summary>
        private async Task ProcessPushSuccess(DailyLogEquipmentDto equipmentLogResult, CancellationToken token)
        {
            Logger.Log($"[DAILYLOGEQUIPMENT.PUSH] Updating {equipmentLogResult} as sent");
            DailyLogEquipment sentEquipmentLog =
                await MapFromDto(equipmentLogResult, token);

            await EquipmentRepository.UpdateFromServer(sentEquipmentLog, token).ConfigureAwait(false);
            await TeamErrorRepository.DeleteItemTeamErrors(sentEquipmentLog.ClientId, token).ConfigureAwait(false);
            EventAggregator.GetEvent<PostEquipmentLogEvent>().Publish(
                new ClientIdPostStateChanged(false, false, sentEquipmentLog.ClientId));
        }

        /// <summary>
        /// Used for POST responses; unlike ProcessUpdateResult it has no "Not Found" branch, so
        /// every error goes to ProcessPushError.
        /// </summary>
        private async Task ProcessPushResult(MobileResponse<DailyLogEquipmentDto> result, string action, CancellationToken token)
        {
            if (!result.HasError)
            {
                await ProcessPushSuccess(result.Result, token);
                return;
            }

            await ProcessPushError(result, action, token);
        }

        /// <summary>
        /// Fetches every equipment log for the project item; a null result means no merge and no
        /// events.
        /// </summary>
        private async Task PullDailyLogEquipment(bool userRequested, object identifier, CancellationToken token)
        {
            ProjectItemIdentifier projectItem = (ProjectItemIdentifier)identifier;
            string requestUri = GetRequestUri(projectItem);

            SyncIdentifier<List<DailyLogEquipmentDto>> response = await TryFetchRemoteEntities<List<DailyLogEquipmentDto>>(requestUri, "dailylogequipment", 
                AppSettingService.SyncDelay.DailyLogsEquipmentSyncDelaySeconds,token, userRequested);
            List<DailyLogEquipmentDto> result = response.Result;

            if (result == null)
            {
                Logger.Log($"Not merging results from Daily Logs Equipment Logs fetch since exception was thrown");
                return;
            }

            // Each async lambda yields a Task, and reading Result waits for each mapping in turn
            // before the list is built.
            List<DailyLogEquipment> retrievedEquipmentLogs =
                result.Select(async i => await MapFromDto(i, token)).Select(i => i.Result).ToList();

            // The merge is scoped to this project item's equipment logs.
            await EquipmentRepository.MergeEquipmentLogsForDailyLog(projectItem, retrievedEquipmentLogs,
                token).ConfigureAwait(false);

            foreach (DailyLogEquipmentDto equipmentLogDto in result)
            {
                // The static mapper is enough here because MergeAttachments uses only the record's
                // Id and ClientId.
                string mergeResultMsg = await MergeAttachments(equipmentLogDto.Attachments, DailyLogEquipment.MapFromDto(equipmentLogDto), token);
                // Attachments added locally before the record had a server id are tagged with it
                // now; this may start a background push.
                await UpdateAttachmentEntityIds(equipmentLogDto.ClientId, equipmentLogDto.Id, equipmentLogDto.DailyLogId, token).ConfigureAwait(false);
                Logger.Log(mergeResultMsg);
            }


            EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem,
                DailyLogSyncKey.EquipmentLogs));

            EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem,
                DailyLogSyncKey.Attachments));
        }

        /// <summary>
        /// Non-ProjectItemIdentifier values throw InvalidCastException at the cast.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            return GetRequestUri((ProjectItemIdentifier)identifier);
        }

        private string GetRequestUri(ProjectItemIdentifier projectItem)
        {
            return RequestUriBuilder.BuildEndpoint(projectItem, "dailylogequipment");
        }

        /// <summary>
        /// Without a client id there is nothing to match. Each pending attachment of the record
        /// gets the daily log id and the equipment log id as strings; for example dailyLogId 17 and
        /// entityId 42 give DailyLog "17" and DailyLogEquipment "42". A background push starts
        /// whenever the list is non-null, even if empty.
        /// </summary>
        private async Task UpdateAttachmentEntityIds(Guid? entityClientId, long entityId, long dailyLogId, CancellationToken token)
        {
            if (!entityClientId.HasValue) return;

            List<Attachment> pendingAttachments = await AttachmentRepository.GetAllAttachmentsPendingSendByItemClientId(entityClientId.Value, AttachmentEntityType.DailyLogEquipment, token).ConfigureAwait(false);
            if (pendingAttachments != null)
            {
                foreach (Attachment pendingAttachment in pendingAttachments)
                {
                    pendingAttachment.SetEntityIdentifiers(new Dictionary<AttachmentEntityType, string>
                    {
                        {AttachmentEntityType.DailyLog, dailyLogId.ToString()},
                        {AttachmentEntityType.DailyLogEquipment, entityId.ToString()}
                    });
                }

                await AttachmentRepository.UpsertAll(pendingAttachments, token).ConfigureAwait(false);
                SyncManager.StartBackgroundPush(true);
            }
        }

        /// <summary>
        /// True when at least one equipment log is pending send.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            List<DailyLogEquipment> pendingEquipment = await EquipmentRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false);

            return pendingEquipment.Any();
        }

        /// <summary>
        /// Maps the DTO, then looks up Equipment by its server EquipmentId; when found, the local
        /// EquipmentClientId is filled in, otherwise the mapped value is kept.
        /// </summary>
        private async Task<DailyLogEquipment> MapFromDto(DailyLogEquipmentDto dailyLogEquipmentDto, CancellationToken token)
        {
            DailyLogEquipment dailyLogEquipment = DailyLogEquipment.MapFromDto(dailyLogEquipmentDto);
            Equipment equipment = await EquipmentRepository.GetEquipmentForEquipmentLog(dailyLogEquipment.EquipmentId, token);
            if (equipment != null)
            {
                dailyLogEquipment.EquipmentClientId = equipment.ClientId;
            }

            return dailyLogEquipment;
        }
    }
}
