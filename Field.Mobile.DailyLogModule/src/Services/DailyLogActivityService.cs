/*
 * Local storage and sync triggers for the activity entries that belong to a daily log. Reads go
 * through the activity repository, and GetChildren fills each entry's attachments through the base
 * class lookup. Sending and deleting both change an entry's state, upsert it, and then ask the
 * sync manager for a background push. Every method links its token with the service Token and
 * swallows cancellation, so the result is an empty list, null or nothing.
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
    public class DailyLogActivityService : BaseDailyLogService, IDailyLogActivityService
    {
        [Dependency]
        public IDailyLogActivityRepository ActivityLogRepository { get; set; }

        [Dependency]
        public IContactRepository ContactRepository { get; set; }

        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        /// <summary>
        /// A null activity or a cancelled token both end quietly, with nothing changed.
        /// </summary>
        public async Task DeleteChild(DailyLogActivity activity, CancellationToken token = default(CancellationToken))
        {
            if (activity == null)
                return;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    //make sure we have the actual activity from db before trying to edit
                    var foundActivity = await ActivityLogRepository.ReadChildLogByClientId(activity.ClientId, linkedCts.Token)
                        .ConfigureAwait(false);
                    
                    // Only a record found by client id is marked; if none matches, no write or
                    // push happens.
                    if (foundActivity != null)
                    {
                        //don't modify an actual deleted activity.  It will reappear next time you try to add.
                        foundActivity.MarkForDeletion();
                        // The push starts only after the upsert has finished, so the deletion mark
                        // is already stored.
                        await ActivityLogRepository.Upsert(foundActivity, linkedCts.Token).ConfigureAwait(false);
                        SyncManager.StartBackgroundPush(true);
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        public async Task<List<DailyLogActivity>> GetChildren(ProjectItemIdentifier dailyLogIdentifier,
            CancellationToken ct, bool withAttachments = false)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    var activityLogs = await ActivityLogRepository.ReadActivityLogsForDailyLogJoined(dailyLogIdentifier,
                            linkedCts.Token, false)
                        .ConfigureAwait(false);

                    // A null read result is returned as null; only cancellation is turned into an
                    // empty list.
                    if (activityLogs != null)
                        foreach (var activityLog in activityLogs)
                        {
                            // Attachments load one entry at a time. After cancellation the helper
                            // returns empty lists instead of throwing, so the loop finishes and
                            // the remaining entries get no attachments.
                            activityLog.Attachments =
                                await GetAttachmentsForDailyLogChildItem(AttachmentEntityType.DailyLogActivity,
                                    activityLog.Id, activityLog.ClientId, ct).ConfigureAwait(false);
                        }

                    return activityLogs;
                }
                catch (OperationCanceledException)
                {
                    return new List<DailyLogActivity>();
                }
            }
        }

        public async Task<DailyLogActivity> GetChild(Guid activityLogClientId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    // Unlike GetChildren, this read does not load attachments.
                    var activityLog = await ActivityLogRepository.Read(activityLogClientId, linkedCts.Token)
                        .ConfigureAwait(false);

                    return activityLog;
                }
                catch (OperationCanceledException)
                {
                    // Callers must allow for null, because cancellation produces it.
                    return null;
                }
            }
        }

        public async Task SendChild(DailyLogActivity activityLog, CancellationToken token = default(CancellationToken))
        {
            if (activityLog == null)
                return;

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Mark, persist, publish the post-state event with the entry's client id, then
                    // push. The passed object itself is changed, not a copy re-read from the
                    // repository as DeleteChild does.
                    activityLog.MarkForSending();
                    await ActivityLogRepository.Upsert(activityLog, linkedCts.Token).ConfigureAwait(false);
                    EventAggregator.GetEvent<PostActivityLogEvent>().Publish(new ClientIdPostStateChanged(true, false, activityLog.ClientId));
                    SyncManager.StartBackgroundPush(true);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// Sets dailyLogId on every activity stored for the identified daily log and writes them
        /// all back in one UpsertAll call.
        /// </summary>
        public async Task UpdateChildItemsWithDailyLogId(ProjectItemIdentifier dailyLogIdentifier, long dailyLogId,
            CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    var activityLogs =
                        await ActivityLogRepository.ReadChildLogsForDailyLog(dailyLogIdentifier, linkedCts.Token, false);
                    foreach (var activityLog in activityLogs)
                    {
                        activityLog.DailyLogId = dailyLogId;
                    }

                    await ActivityLogRepository.UpsertAll(activityLogs, linkedCts.Token);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }
    }
}
