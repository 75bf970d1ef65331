/*
 * Reads and writes daily log notes through the local notes repository, and hands outgoing changes
 * to the background sync. Every method links the caller's token with the service's own Token, so
 * cancelling either one stops the work. Cancellation is swallowed and turns into an empty list, a
 * null note or a silent return instead of an exception. Writes set the note's state, for sending
 * or for deletion, upsert it locally, and then start a background push through SyncManager.
 */
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.DTOs;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.DailyLogModule.Events;
using Field.Models;
using Field.Models.Enums;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.DailyLogModule.Services
{
    public class DailyLogNoteService : BaseDailyLogService, Interfaces.IDailyLogNoteService
    {
        /// <summary>
        /// Unity fills these by property injection, so they are unset until the container has built
        /// the service.
        /// </summary>
        [Dependency]
        public IContactRepository ContactRepository { get; set; }

        [Dependency]
        public IDailyLogNotesRepository NotesRepository { get; set; }

        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        #region Service Children Implementation

        /// <summary>
        /// Loads the notes for one daily log, then fills each note's Attachments. A null result
        /// from the repository is returned as null, while cancellation returns an empty list.
        /// </summary>
        public async Task<List<DailyLogNote>> GetChildren(ProjectItemIdentifier dailyLogIdentifier, CancellationToken ct, bool withAttachments = false)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    var notes = await NotesRepository.ReadNotesForDailyLogWithUpdateInfo(dailyLogIdentifier, linkedCts.Token, false).ConfigureAwait(false);
                    if (notes != null)
                    {
                        foreach (var note in notes)
                        {
                            // Each lookup is awaited in turn, so N notes cost N sequential
                            // attachment reads after the notes query.
                            note.Attachments = await GetAttachmentsForDailyLogChildItem(AttachmentEntityType.DailyLogNote, note.Id, note.ClientId, ct).ConfigureAwait(false);
                        }   
                    }
                    return notes;
                }
                catch (OperationCanceledException)
                {
                    return new List<DailyLogNote>();
                }
            }
        }

        /// <summary>
        /// Cancellation yields null here rather than an exception.
        /// </summary>
        public async Task<DailyLogNote> GetChild(Guid noteClientId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    var note = await NotesRepository.ReadChildLogByClientId(noteClientId, linkedCts.Token).ConfigureAwait(false);
                    return note;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }

        }

        /// <summary>
        /// A null note is ignored. The note is marked and its upsert awaited before the
        /// PostNoteEvent is published and the push started, so both run only after the local record
        /// holds the new state.
        /// </summary>
        public async Task SendChild(DailyLogNote note, CancellationToken token = default(CancellationToken))
        {
            if (note == null)
                return;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    note.MarkForSending();
                    await NotesRepository.Upsert(note, linkedCts.Token).ConfigureAwait(false);

                    EventAggregator.GetEvent<PostNoteEvent>().Publish(new ClientIdPostStateChanged(true, false, note.ClientId));

                    SyncManager.StartBackgroundPush(true);
                }
                catch (OperationCanceledException)
                { }
            }

        }

        /// <summary>
        /// A null note is ignored. Unlike SendChild, no event is published after the deletion mark.
        /// </summary>
        public async Task DeleteChild(DailyLogNote note, CancellationToken token = default(CancellationToken))
        {
            if (note == null)
                return;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    //need the most up to date note to mark for deletion
                    var foundNote = await NotesRepository.ReadChildLogByClientId(note.ClientId, linkedCts.Token).ConfigureAwait(false);
                    // If no stored note has this ClientId, nothing is marked and no push starts.
                    if (foundNote != null)
                    {
                        foundNote.MarkForDeletion();
                        await NotesRepository.Upsert(foundNote, linkedCts.Token).ConfigureAwait(false);

                        SyncManager.StartBackgroundPush(true);
                    }
                }
                catch (OperationCanceledException)
                { }
            }

        }

        /// <summary>
        /// Stamps a daily log's id onto its locally stored notes. Example: dailyLogId 42 sets
        /// DailyLogId = 42 on every note read for that identifier, then all are written back in one
        /// UpsertAll. Cancellation during the read leaves every note unchanged, and no background
        /// push is started here.
        /// </summary>
        public async Task UpdateChildItemsWithDailyLogId(ProjectItemIdentifier dailyLogIdentifier, long dailyLogId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    var notes = await NotesRepository.ReadChildLogsForDailyLog(dailyLogIdentifier, linkedCts.Token, false);

                    foreach (var note in notes)
                    {
                        note.DailyLogId = dailyLogId;
                    }

                    await NotesRepository.UpsertAll(notes, linkedCts.Token);
                }
                catch (OperationCanceledException)
                { }
            }

        }
        #endregion

    }
}
