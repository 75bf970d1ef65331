/*
 * Local storage and sync triggers for the call logs that belong to a daily log, built the same way
 * as the activity service. Reads go through the calls repository, and GetChildren fills each
 * call's attachments through the base lookup. Send and delete change a call's state, upsert it,
 * and start a background push. Cancellation from either the caller's token or the service Token is
 * swallowed in every method and becomes an empty list, null or no effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Models;
using Prism.Events;
using Unity;

namespace Field.Mobile.DailyLogModule.Services
{
    public class DailyLogCallsService : BaseDailyLogService, IDailyLogCallsService
    {
        [Dependency]
        public IDailyLogCallsRepository CallsRepository { get; set; }

        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        [Dependency]
        public IContactRepository ContactRepository { get; set; }

        public async Task<List<DailyLogCallLog>> GetChildren(ProjectItemIdentifier dailyLogIdentifier,
            CancellationToken ct, bool withAttachments = false)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    // The read brings in update info with each call; a null result is returned as
                    // is.
                    var calls = await CallsRepository.ReadCallsForDailyLogWithUpdateInfo(dailyLogIdentifier,
                            linkedCts.Token, false)
                        .ConfigureAwait(false);

                    if (calls != null)
                        foreach (var call in calls)
                        {
                            // If cancellation happens partway through, later calls get empty
                            // attachment lists from the helper instead of stopping the loop.
                            call.Attachments =
                                await GetAttachmentsForDailyLogChildItem(AttachmentEntityType.DailyLogCallLog, call.Id,
                                    call.ClientId, ct).ConfigureAwait(false);
                        }

                    return calls;
                }
                catch (OperationCanceledException)
                {
                    return new List<DailyLogCallLog>();
                }
            }
        }

        public async Task<DailyLogCallLog> GetChild(Guid callLogClientId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    // This is the same client-id lookup that DeleteChild uses to find the stored
                    // record.
                    var call = await CallsRepository.ReadChildLogByClientId(callLogClientId, linkedCts.Token)
                        .ConfigureAwait(false);

                    return call;
                }
                catch (OperationCanceledException)
                {
                    // Callers must allow for null, because cancellation produces it.
                    return null;
                }
            }
        }

        public async Task SendChild(DailyLogCallLog call, CancellationToken token = default(CancellationToken))
        {
            if (call == null)
                return;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // The caller's object is marked and saved. The PostCallLogEvent is published
                    // before the push starts, with the call's client id.
                    call.MarkForSending();
                    await CallsRepository.Upsert(call, linkedCts.Token).ConfigureAwait(false);
                    EventAggregator.GetEvent<PostCallLogEvent>().Publish(new ClientIdPostStateChanged(true, false, call.ClientId));
                    SyncManager.StartBackgroundPush(true);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        public async Task DeleteChild(DailyLogCallLog call, CancellationToken token = default(CancellationToken))
        {
            if (call == null)
                return;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    //make sure we have the actual call from db before trying to edit
                    var foundCall = await CallsRepository.ReadChildLogByClientId(call.ClientId, linkedCts.Token)
                        .ConfigureAwait(false);

                    // When no stored call matches the client id, nothing is marked, written or
                    // pushed.
                    if (foundCall !=
                        null) //don't modify an actual deleted call.  It will reappear next time you try to add.
                    {
                        foundCall.MarkForDeletion();
                        await CallsRepository.Upsert(foundCall, linkedCts.Token).ConfigureAwait(false);
                        SyncManager.StartBackgroundPush(true);
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// Writes dailyLogId into every call stored for the identified daily log, then saves them
        /// together with UpsertAll.
        /// </summary>
        public async Task UpdateChildItemsWithDailyLogId(ProjectItemIdentifier dailyLogIdentifier, long dailyLogId,
            CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    var callLogs =
                        await CallsRepository.ReadChildLogsForDailyLog(dailyLogIdentifier, linkedCts.Token, false);
                    foreach (var callLog in callLogs)
                    {
                        callLog.DailyLogId = dailyLogId;
                    }

                    await CallsRepository.UpsertAll(callLogs, linkedCts.Token);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }
    }
}
