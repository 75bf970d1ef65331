/*
 * Keeps locally stored daily log notes and their attachments in step with the server. Pull and
 * PullItem fetch note DTOs for a daily log, merge them into the notes repository, merge each
 * note's attachments, and then publish sync-success events for attachments and notes. Push takes a
 * lock and first gives orphaned notes the server id of their now-synced daily log. It then splits
 * dirty notes into new, changed and pending-delete sets and sends them as POST, PUT and DELETE
 * calls grouped by daily log. Server replies are written back through UpdateFromServer,
 * UpdateFailedToSend or Delete, team errors are stored or cleared, and a PostNoteEvent is
 * published per note.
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
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.Sync.Interfaces;
using Field.Models;
using Newtonsoft.Json;
using Unity;
using DralaRix.Telemetry;

namespace Field.Mobile.DailyLogModule.Sync.Processors
{
    /// <summary>
    /// Syncs DailyLogNote records in both directions. Repository, inherited from the base class, is
    /// used only by GetCurrentlyPushingAndErrored; the other methods go through NotesRepository.
    /// </summary>
    public class DailyLogNoteSyncProcessor : BaseSyncProcessor<IDailyLogNotesRepository, DailyLogNote>, IDailyLogNoteSyncProcessor, IResolveOrphanedChildItems
    {
        /// <summary>
        /// Unity sets these [Dependency] properties after the object is constructed, so they are
        /// still null inside a constructor and must not be used there.
        /// </summary>
        [Dependency]
        public IDailyLogNotesRepository NotesRepository { get; set; }

        [Dependency]
        public IDailyLogRepository DailyLogRepository { get; set; }

        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        [Dependency]
        public ISyncManager SyncManager { get; set; }

        /// <summary>
        /// Refreshes every note of one daily log. identifier must be a ProjectItemIdentifier or the
        /// cast throws; an empty one only logs and returns.
        /// </summary>
        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            ProjectItemIdentifier projectItem = (ProjectItemIdentifier)identifier;
            if (!projectItem.IsEmpty())
            {
                string requestUri = GetRequestUri(projectItem);

                var response = await TryFetchRemoteEntities<List<DailyLogNoteDto>>(requestUri, "dailylognotes", AppSettingService.SyncDelay.DailyLogsNotesSyncDelaySeconds, token, userRequested);
                var results = response.Result;

                // A null Result means the fetch failed, and local notes are then left as they are
                // instead of being merged against nothing.
                if (results == null)
                {
                    Logger.Log("Not merging results from Daily Logs Notes fetch since exception was thrown");
                    return;
                }

                // Local notes of this daily log are merged against the mapped server list in one
                // SimpleMerge call before any attachment work starts.
                List<DailyLogNote> localNotes = await NotesRepository.ReadChildLogsForDailyLog(projectItem, token).ConfigureAwait(false);
                List<DailyLogNote> retrievedNotes = results.Select(i => DailyLogNote.MapFromDto(i)).ToList();

                await NotesRepository.SimpleMerge(localNotes, retrievedNotes, token).ConfigureAwait(false);

                // Each DTO is mapped again only to give MergeAttachments the note's Id and
                // ClientId. UpdateAttachmentEntityIds then stamps attachments still waiting to
                // send with the server note and daily log ids, keyed by the DTO's ExternalId.
                foreach (var note in results)
                {
                    string mergeResultMsg = await MergeAttachments(note.Attachments, DailyLogNote.MapFromDto(note), token);
                    await UpdateAttachmentEntityIds(note.ExternalId, note.Id, note.DailyLogId, token).ConfigureAwait(false);

                    Logger.Log(mergeResultMsg);
                }

                // Attachments are announced before notes, and both events carry the same project
                // item.
                EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.Attachments));
                EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.Notes));
            }
            else
            {
                Logger.Log("[ActivityLogSyncProcessor.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");
            }
        }

        /// <summary>
        /// Base-class hook; the cast requires a ProjectItemIdentifier.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            return GetRequestUri((ProjectItemIdentifier)identifier);
        }

        private string GetRequestUri(ProjectItemIdentifier projectItem)
        {
            return RequestUriBuilder.BuildEndpoint(projectItem, "dailylognotes");
        }
        
        /// <summary>
        /// Refetches one note by its server Id. A null item or Id 0 cannot be addressed on the
        /// server. The parent daily log must also exist locally because the endpoint is built from
        /// it, e.g. the daily log notes endpoint plus "/42" for Id 42.
        /// </summary>
        public async Task PullItem(DailyLogNote item, bool userRequested, CancellationToken token)
        {
            if (item != null && item.Id != 0)
            {
                DailyLog dailyLog = await DailyLogRepository.ReadDailyLogById(item.DailyLogId, token);
                if (dailyLog != null)
                {
                    ProjectItemIdentifier projectItem = new ProjectItemIdentifier(dailyLog);
                    string requestUri = GetRequestUri(projectItem);
                    requestUri += string.Format("/{0}", item.Id);
                    var response = await TryFetchRemoteEntities<DailyLogNoteDto>(requestUri, "dailylognotes", AppSettingService.SyncDelay.DailyLogsNotesSyncDelaySeconds, token, userRequested).ConfigureAwait(false);
                    var result = response.Result;

                    if (result == null)
                    {
                        Logger.Log("[ActivityLogSyncProcessor.PullItem]: Not merging result from Daily Log individual note fetch since exception was thrown");
                        return;
                    }

                    DailyLogNote newNote = DailyLogNote.MapFromDto(result);
                    // Uses Upsert rather than a merge, since only one note came back. Unlike Pull,
                    // pending attachment ids are not re-stamped here.
                    await NotesRepository.Upsert(newNote, token);
                    string mergeResultMsg = await MergeAttachments(result.Attachments, newNote, token).ConfigureAwait(false);

                    Logger.Log(mergeResultMsg);

                    EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.Attachments));

                    Logger.Log($"Finished merge for DailyLog note {result}");

                    EventAggregator.GetEvent<DailyLogSyncSuccessfulEvent>().Publish(new DailyLogSyncIdentifierAndKey(projectItem, DailyLogSyncKey.Notes));

                }
                else
                {
                    Logger.Log($"[ActivityLogSyncProcessor.PullItem]: DailyLog with Id {item.DailyLogId} was not found, cannot pull note");
                }
            }
            else
            {
                Logger.Log($"[ActivityLogSyncProcessor.PullItem]: DailyLogNote is null or has Id of 0, cannot pull note");
            }
        }

        /// <summary>
        /// Merges server attachments into the local ones stored for this note as
        /// AttachmentEntityType.DailyLogNote, and returns the repository's merge message for
        /// logging.
        /// </summary>
        private async Task<string> MergeAttachments(IEnumerable<AttachmentDto> attachmentDtos, DailyLogNote note, CancellationToken token)
        {
            var identifier = new ProjectItemIdentifier(note.Id, note.ClientId);

            List<Attachment> localList = await AttachmentRepository.ReadAttachments(identifier, AttachmentEntityType.DailyLogNote, token).ConfigureAwait(false);
            // A null DTO list becomes an empty list, so SimpleMerge still runs with no remote
            // attachments. Remote attachments are tied to the note's ClientId.
            List<Attachment> attachments = attachmentDtos?.Select(x => Attachment.MapFromDto(x, note.ClientId)).ToList() ?? new List<Attachment>();
            string mergeResultMsg = await AttachmentRepository.SimpleMerge(localList, attachments, token).ConfigureAwait(false);

            return mergeResultMsg;
        }

        /// <summary>
        /// True when at least one note is waiting to be sent; notes with a send error are not
        /// counted here.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            return (await NotesRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false)).Any();
        }

        /// <summary>
        /// Pending notes come first, then notes whose send failed, each wrapped as a SyncingEntity.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingNotes = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var erroredNotes = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);
            var syncingNotes = pendingNotes.Select(CreateSyncingEntityFromActivity).ToList();
            syncingNotes.AddRange(erroredNotes.Select(CreateSyncingEntityFromActivity));
            return syncingNotes;
        }

        /// <summary>
        /// Carries the note text plus both the server and client ids of the parent daily log, so
        /// the entity can be tied to its daily log.
        /// </summary>
        private SyncingEntity CreateSyncingEntityFromActivity(DailyLogNote note)
        {
            return new SyncingEntity(note, note.Id, note.Note, SyncableEntityType.DailyLogNote, note.DailyLogId, note.DailyLogClientId, enterpriseId: note.EnterpriseId);
        }

        /// <summary>
        /// Only one push runs at a time. A second call while the lock is held returns NothingToPush
        /// at once instead of waiting or queuing.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            var gotPushLock = TryGetPushLock();
            if (gotPushLock)
            {
                return await ReleasePushLockOnException(() => StartPushAsync(token)).ConfigureAwait(false);
            }
            return FinishPush(PushResultType.NothingToPush, "[DAILYLOGNOTES.PUSH] Push already running. Ignoring new push request.");
        }

        /// <summary>
        /// Repairs notes created while their daily log had no server id. Notes are grouped by
        /// DailyLogClientId. For example, three notes under one unsynced log form one group, and
        /// once that log has Id 88 locally, all three get DailyLogId 88 and are saved in one
        /// UpsertAll.
        /// </summary>
        public async Task ResolveChildrenWithMissingDailyLogIds(CancellationToken token)
        {
            var childrenWithNoDailyLogIds = await NotesRepository.GetAllRecordsWithoutADailyLogId(token);
            var groupedByDailyLog = childrenWithNoDailyLogIds?.GroupBy(x => x.DailyLogClientId).Select(grp => grp).ToList();

            if (groupedByDailyLog != null && groupedByDailyLog.Count > 0)
            {
                foreach (var notesGroup in groupedByDailyLog)
                {
                    DailyLog dailyLog = await DailyLogRepository.ReadDailyLogByClientId(notesGroup.Key, token).ConfigureAwait(false);

                    // A log that is missing or still has Id 0 cannot supply a server id yet, so
                    // its notes stay orphaned until a later push.
                    if (dailyLog == null || dailyLog.Id == 0)
                    {
                        Logger.Log($"[DAILYLOG_NOTE.RESOLVEMISSINGID] Can't rectify children for Daily Log {notesGroup.Key}");
                        continue;
                    }

                    Logger.Log($"[DAILYLOG_NOTE.RESOLVEMISSINGID] Rectifying {notesGroup.Count()} note logs for daily log {dailyLog.Title}");

                    foreach (var note in notesGroup)
                    {
                        note.DailyLogId = dailyLog.Id;
                    }

                    await NotesRepository.UpsertAll(notesGroup.ToList(), token);
                }
            }
        }

        /// <summary>
        /// Order matters: orphans are repaired first so they pass the DailyLogId != 0 filter for
        /// new notes in this same push.
        /// </summary>
        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[DAILYLOGNOTES.PUSH] Push starting...");

            await ResolveChildrenWithMissingDailyLogIds(token);

            List<DailyLogNote> dirtyNotes = await NotesRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            if (!dirtyNotes.Any())
            {
                return FinishPush(PushResultType.NothingToPush, "[DAILYLOGNOTES.PUSH] No dirty records to push");
            }

            // Connectivity is checked only after dirty work is found. It uses
            // CancellationToken.None, so the check itself ignores the caller's token.
            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.NothingToPush, "[DAILYLOGNOTES.PUSH] Offline. Push aborted.");
            }

            try
            {
                // Dirty notes split three ways: Id 0 with a known daily log is POSTed, any nonzero
                // Id is PUT, and IsPendingDelete wins over both. For example, notes {Id 0,
                // DailyLogId 5}, {Id 12}, {Id 0, DailyLogId 0} and {Id 0, pending delete} go to
                // new, update, nowhere and delete. The third stays dirty for a later push.
                string newNotesError = await PushNewNotesAsync(dirtyNotes.Where(x => x.Id == 0 && x.DailyLogId != 0 && !x.IsPendingDelete).ToList(), token);
                string updatedNotesError = await PushUpdatedNotesAsync(dirtyNotes.Where(x => x.Id != 0 && !x.IsPendingDelete).ToList(), token);
                string deletedNotesError = await DeleteNotesAsync(dirtyNotes.Where(x => x.IsPendingDelete).ToList(), token);

                // Only new and update errors change the result, with the new-notes error taking
                // precedence. The delete error string is not checked, so a failed delete group
                // still ends as PushComplete.
                if (newNotesError != null || updatedNotesError != null)
                {
                    return FinishPush(PushResultType.Error, newNotesError ?? updatedNotesError);
                }

                return FinishPush(PushResultType.PushComplete, "[DAILYLOGNOTE.PUSH] Push Complete!");
            }
            catch (OperationCanceledException e)
            {
                // Both handlers publish a PostProjectItemEvent with an empty identifier and end as
                // Error with the exception message; only the general handler also logs the
                // exception.
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, new ProjectItemIdentifier(), false));
                return FinishPush(PushResultType.Error, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, new ProjectItemIdentifier(), false));
                return FinishPush(PushResultType.Error, e.Message);
            }
        }

        /// <summary>
        /// Removes pending-delete notes on the server and then locally, group by group. A missing
        /// daily log returns an error at once and leaves later groups untouched.
        /// </summary>
        private async Task<string> DeleteNotesAsync(List<DailyLogNote> notes, CancellationToken token)
        {
            var groupedByDailyLog = notes.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();

            foreach (var noteGroup in groupedByDailyLog)
            {
                DailyLog dailyLog = await DailyLogRepository.ReadDailyLogById(noteGroup.Key, token).ConfigureAwait(false);

                if (dailyLog == null)
                {
                    return $"[DAILYLOGNOTE.DELETE] Can't build a project item identifier for Daily Log {noteGroup.Key}";
                }

                var dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                string baseRequestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylognotes");

                Logger.Log($"[DAILYLOGNOTE.DELETE] Deleting {noteGroup.Count()} notes for daily log {dailyLog.Title}");

                foreach (var note in noteGroup)
                {
                    bool shouldDelete = true;
                    //if the id is 0, the note has not yet been pushed to server - skip network call
                    if (note.Id != 0)
                    {
                        try
                        {
                            string requestUri = baseRequestUri + string.Format("/{0}", note.Id);
                            // An error reply still lets the local record be updated. A Not Found
                            // reply means the server no longer has the note and is not logged;
                            // other errors are only logged.
                            MobileResponse<object> deleteResult = await RestService.Delete<MobileResponse<object>>(requestUri, token);

                            if (deleteResult.HasError && !deleteResult.ErrorMessage.Contains("Not Found"))
                            {
                                Logger.Log($"[DAILYLOGNOTE.DELETE] Error while deleting {note}: {deleteResult.ErrorMessage}");
                            }
                        }
                        catch (ServerErrorException)
                        {
                            // A server error keeps the local note pending, so the delete is
                            // retried on a later push.
                            shouldDelete = false;
                            Logger.Log($"[DAILYLOGNOTE.DELETE] Server Error while deleting {note}");
                        }
                    }

                    if (shouldDelete)
                    {
                        Logger.Log($"[DAILYLOGNOTE.DELETE] Updating {note} as deleted");
                        // Runs for Id 0 notes and for any delete reply other than a server error;
                        // UpdateFromServer with the local note records the deletion locally.
                        await NotesRepository.UpdateFromServer(note, token).ConfigureAwait(false);
                    }
                }
            }

            return null; //no error
        }

        /// <summary>
        /// POSTs new notes in one request per daily log. A missing daily log returns an error and
        /// stops at that group.
        /// </summary>
        private async Task<string> PushNewNotesAsync(List<DailyLogNote> activityLogs, CancellationToken token)
        {
            var groupedByDailyLog = activityLogs.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();

            foreach (var noteGroup in groupedByDailyLog)
            {
                DailyLog dailyLog = await DailyLogRepository.ReadDailyLogById(noteGroup.Key, token);

                if (dailyLog == null)
                {
                    return $"[DAILYLOGACTIVITY.PUSHNEW] Can't build a project item identifier for Daily Log {noteGroup.Key}";
                }

                var dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);

                string requestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylognotes");

                List<DailyLogNoteDto> noteDtos = noteGroup.Select(x => DailyLogNote.MapToDto(x)).ToList();

                Logger.Log($"[DAILYLOGACTIVITY.PUSHNEW] Posting {noteDtos.Count} for daily log {dailyLog.Title}");

                try
                {
                    // The server answers with one MobileResponse per posted DTO. Attachments
                    // waiting to send are re-pointed at the new server note id before the note
                    // itself is marked sent.
                    List<MobileResponse<DailyLogNoteDto>> results = await RestService.Post<List<DailyLogNoteDto>, List<MobileResponse<DailyLogNoteDto>>>(requestUri, noteDtos, token).ConfigureAwait(false);

                    foreach (var mobileResponse in results)
                    {
                        if (mobileResponse.Result != null)
                        {
                            await UpdateAttachmentEntityIds(mobileResponse.Result.ExternalId, mobileResponse.Result.Id, mobileResponse.Result.DailyLogId, token)
                                .ConfigureAwait(false);
                        }
                        await ProcessPushResult(mobileResponse, "posting", token);
                    }
                }
                catch (ServerErrorException)
                {
                    // A server error fails the whole batch: every DTO in the group gets a
                    // synthetic team error, while later groups still run.
                    foreach (var noteDto in noteDtos)
                    {
                        await ProcessServerError(noteDto, token);
                    }
                }
            }

            return null; //no error
        }

        /// <summary>
        /// Unlike new notes, updates are PUT one by one to the daily log endpoint plus the note Id,
        /// so a server error fails only that note and the loop moves on.
        /// </summary>
        private async Task<string> PushUpdatedNotesAsync(List<DailyLogNote> notes, CancellationToken token)
        {
            var groupedByDailyLog = notes.GroupBy(x => x.DailyLogId).Select(grp => grp).ToList();

            foreach (var noteGroup in groupedByDailyLog)
            {
                DailyLog dailyLog = await DailyLogRepository.ReadDailyLogById(noteGroup.Key, token);

                if (dailyLog == null)
                {
                    return $"[DAILYLOGNOTE.PUSHUPDATES] Can't build a project item identifier for Daily Log {noteGroup.Key}";
                }

                var dailyLogItemIdentifier = new ProjectItemIdentifier(dailyLog);
                string baseRequestUri = RequestUriBuilder.BuildEndpoint(dailyLogItemIdentifier, "dailylognotes");

                Logger.Log($"[DAILYLOGNOTE.PUSHUPDATES] Putting {noteGroup.Count()} for daily log {dailyLog.Title}");

                foreach (var note in noteGroup)
                {
                    var noteDto = DailyLogNote.MapToDto(note);
                    try
                    {
                        string requestUri = baseRequestUri + string.Format("/{0}", note.Id);
                        MobileResponse<DailyLogNoteDto> updateResult = await RestService.Put<DailyLogNoteDto, MobileResponse<DailyLogNoteDto>>(requestUri, noteDto, token);
                        await ProcessUpdateResult(updateResult, note, "Update Note", token).ConfigureAwait(false);
                    }
                    catch (ServerErrorException)
                    {
                        await ProcessServerError(noteDto, token);
                    }
                }
            }

            return null; //no error
        }

        /// <summary>
        /// Used for POST replies; PUT replies go through ProcessUpdateResult, which also handles
        /// Not Found.
        /// </summary>
        private async Task ProcessPushResult(MobileResponse<DailyLogNoteDto> result, string action, CancellationToken token)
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
        /// The server copy replaces the local note through UpdateFromServer. Any stored team errors
        /// for its ClientId are cleared, and a PostNoteEvent with both flags false is published.
        /// </summary>
        private async Task ProcessPushSuccess(DailyLogNoteDto noteResult, CancellationToken token)
        {
            Logger.Log($"[DAILYLOGNOTE.PUSH] Updating {noteResult} as sent");

            var sentNote = DailyLogNote.MapFromDto(noteResult);

            await NotesRepository.UpdateFromServer(sentNote, token).ConfigureAwait(false);
            await TeamErrorRepository.DeleteItemTeamErrors(sentNote.ClientId, token).ConfigureAwait(false);
            EventAggregator.GetEvent<PostNoteEvent>().Publish(new ClientIdPostStateChanged(false, false, sentNote.ClientId));
        }

        /// <summary>
        /// The failing note is identified only through the ItemClientId of the first team error,
        /// and all errors are stored. With no team errors, nothing is marked failed and the event
        /// carries Guid.Empty. Telemetry is tracked on every call.
        /// </summary>
        private async Task ProcessPushError(MobileResponse<DailyLogNoteDto> result, string action, CancellationToken token)
        {
            Logger.Log("[DAILYLOGNOTE.PUSH] Errors from " + action);

            var errors = result.TeamErrors?.Select(TeamError.MapFromDto).ToList();
            var relatedNoteClientId = Guid.Empty;
            if (errors != null && errors.Any())
            {
                relatedNoteClientId = errors.First().ItemClientId;
                await NotesRepository.UpdateFailedToSend(relatedNoteClientId, token).ConfigureAwait(false);
                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }

            Telemetry.TrackEvent("DailyLogModule", "DailyLogNoteSyncProcessor", "PushError");
            EventAggregator.GetEvent<PostNoteEvent>().Publish(new ClientIdPostStateChanged(false, true, relatedNoteClientId));
        }

        /// <summary>
        /// For a PUT, a Not Found error means the server has no such note, so the local copy is
        /// deleted instead of being marked failed.
        /// </summary>
        private async Task ProcessUpdateResult(MobileResponse<DailyLogNoteDto> result, DailyLogNote updatedNote, string action, CancellationToken token)
        {
            if (!result.HasError)
            {
                await ProcessPushSuccess(result.Result, token);
            }
            else if (result.ErrorMessage.Contains("Not Found"))
            {
                await ProcessNotFoundError(updatedNote, token);
            }
            else
            {
                await ProcessPushError(result, action, token);
            }
        }

        /// <summary>
        /// Attaches server identifiers to the attachments of one note that still wait to be sent.
        /// For example, note 42 in daily log 7 gives each attachment {DailyLog: "7", DailyLogNote:
        /// "42"}. Without a client id nothing can be looked up, so the method returns.
        /// </summary>
        private async Task UpdateAttachmentEntityIds(Guid? entityClientId, long entityId, long dailyLogId, CancellationToken token)
        {
            if (!entityClientId.HasValue)
            {
                return;
            }

            var pendingAttachments = await AttachmentRepository.GetAllAttachmentsPendingSendByItemClientId(entityClientId.Value, AttachmentEntityType.DailyLogNote, token).ConfigureAwait(false);

            if (pendingAttachments != null)
            {
                foreach (Attachment pendingAttachment in pendingAttachments)
                {
                    pendingAttachment.SetEntityIdentifiers(new Dictionary<AttachmentEntityType, string>()
                    {
                        { AttachmentEntityType.DailyLog, dailyLogId.ToString() },
                        { AttachmentEntityType.DailyLogNote, entityId.ToString() },
                    });
                }

                // A background push starts after saving so the attachments can go out with the new
                // ids. A non-null empty list still triggers both the upsert and the push.
                await AttachmentRepository.UpsertAll(pendingAttachments, token).ConfigureAwait(false);
                SyncManager.StartBackgroundPush(true);
            }
        }

        /// <summary>
        /// Deletes the local note, clears its team errors, and publishes a PostNoteEvent with both
        /// flags false.
        /// </summary>
        private async Task ProcessNotFoundError(DailyLogNote deletedNote, CancellationToken token)
        {
            Logger.Log($"[DAILYLOGNOTE.PUSH] Updating {deletedNote} as deleted");
            await NotesRepository.Delete(deletedNote, token);
            await TeamErrorRepository.DeleteItemTeamErrors(deletedNote.ClientId, token).ConfigureAwait(false);
            EventAggregator.GetEvent<PostNoteEvent>().Publish(new ClientIdPostStateChanged(false, false, deletedNote.ClientId));
        }

        /// <summary>
        /// Marks one note failed after a ServerErrorException, using its ExternalId as the local
        /// ClientId.
        /// </summary>
        private async Task ProcessServerError(DailyLogNoteDto noteDto, CancellationToken token)
        {
            Logger.Log("[DAILYLOGNOTE.PUSH] Server Error");
            var noteClientId = noteDto.ExternalId.Value;

            await NotesRepository.UpdateFailedToSend(noteClientId, token).ConfigureAwait(false);

            // No server team errors exist here, so one is built, with ClientId and ItemClientId
            // both set to the note's client id.
            var errors = new List<TeamError>()
                    {
                        new TeamError()
                        {
                            ClientId = noteClientId,
                            ItemClientId = noteClientId,
                            Message = "Server Internal Error"
                        }
                    };
            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);

            // The second flag is true here, matching ProcessPushError, where success and Not Found
            // publish false.
            EventAggregator.GetEvent<PostNoteEvent>().Publish(new ClientIdPostStateChanged(false, true, noteDto.ExternalId.Value));
        }
    }
}
