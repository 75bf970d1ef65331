/*
 * Reads and writes the work-log children of a daily log through the injected repositories. Each
 * method links the caller's cancellation token with the service's own Token, so either one can
 * stop the work. Writes follow one sequence: mark the entity for sending or deletion, upsert it
 * into the local repository, sometimes publish a PostWorkLogEvent, then start a SyncManager
 * background push. Reads catch cancellation and return null or an empty list instead of throwing.
 * GetPreviousDaysWorkLogs finds the earlier daily log in the series and then reuses GetChildren to
 * read its work logs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Models;
using Prism.Events;
using Unity;

namespace Field.Mobile.DailyLogModule.Services
{
    /// <summary>
    ///     Service to do work with Worklogs in the DailyLogModule Module
    /// </summary>
    public class DailyLogWorkService : BaseDailyLogService, IDailyLogWorkService
    {
        /// <summary>
        ///     DailyLog Work Repository
        /// </summary>
        [Dependency]
        public IDailyLogWorkRepository WorkLogRepository { get; set; }

        /// <summary>
        ///     Daily Log Repository
        /// </summary>
        [Dependency]
        public IDailyLogRepository DailyLogRepository { get; set; }

        /// <summary>
        ///     Event Aggregator
        /// </summary>
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        /// <summary>
        ///     Retrieves Work logs for the Daily Log Identifier, including Attachments
        /// </summary>
        /// <param name="dailyLogIdentifier">DailyLog Identifier to retrieve Work Logs for</param>
        /// <param name="ct">Cancellation Token</param>
        /// <param name="withAttachments">Flag to retrieve attachemnts</param>
        /// <returns>Task</returns>
        public async Task<List<DailyLogWork>> GetChildren(ProjectItemIdentifier dailyLogIdentifier,
            CancellationToken ct,
            bool withAttachments = false)
        {
            // The linked source is cancelled when either ct or the service-wide Token is
            // cancelled, and the using block disposes it when the method returns.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    // If cancellation was already requested, this jumps straight to the catch
                    // below before any repository read.
                    linkedCts.Token.ThrowIfCancellationRequested();

                    List<DailyLogWork> workLogs = new List<DailyLogWork>();

                    // This replaces the empty list allocated above with the repository's result,
                    // so the method returns whatever the repository gives back.
                    workLogs = await WorkLogRepository.ReadWorkLogsForDailyLogWithUpdateInfo(dailyLogIdentifier, linkedCts.Token, false).ConfigureAwait(false);

                    // Attachments are loaded only when requested and only when there are logs;
                    // with withAttachments false, no per-item lookup happens.
                    if (withAttachments && workLogs != null && workLogs.Any())
                    {
                        foreach (DailyLogWork workLog in workLogs)
                        {
                            DailyLogWork i = workLog;
                            // There is one awaited lookup per work log, run one after another; the
                            // entity type, server Id and ClientId together identify which item
                            // owns the attachments.
                            List<Attachment> s = await GetAttachmentsForDailyLogChildItem(AttachmentEntityType.DailyLogWork, workLog.Id, workLog.ClientId, ct).ConfigureAwait(false);
                            // This assigns onto the same object that workLogs holds, so the
                            // returned list carries the attachments.
                            i.Attachments = s;
                        }
                    }

                    return workLogs;
                }
                catch (OperationCanceledException)
                {
                    // Cancellation yields null here, unlike GetPreviousDaysWorkLogs, which yields
                    // an empty list, so callers of GetChildren must handle null.
                    return null;
                }
            }
        }

        /// <summary>
        ///     Retrieves a DailyLogWork by ClientId
        /// </summary>
        /// <param name="workLogClientId">Worklog Client Id</param>
        /// <param name="ct">Cancellation Token</param>
        /// <returns>Task</returns>
        public async Task<DailyLogWork> GetChild(Guid workLogClientId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    return await WorkLogRepository.ReadChildLogByClientId(workLogClientId, linkedCts.Token)
                        .ConfigureAwait(false);
                }
                catch
                {
                    // This catch has no exception type, so any failure in the read, not only
                    // cancellation, is reported as null.
                    return null;
                }
            }
        }

        /// <summary>
        ///     Retrieves all DailyLogWorks are the previous day. Does not retrieve attachements.
        /// </summary>
        /// <param name="ct">Cancellation Token</param>
        /// <returns>Task</returns>
        public async Task<List<DailyLogWork>> GetPreviousDaysWorkLogs(ProjectItemIdentifier currentDailyLogIdentifier, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    List<DailyLogWork> previousWorkLogs = new List<DailyLogWork>();

                    // The server Id is preferred when it is set; a daily log with ItemId 0 is
                    // looked up by ClientId instead. For example, ItemId 0 with a valid ClientId
                    // goes to ReadDailyLogByClientId.
                    DailyLog currentDailyLog = currentDailyLogIdentifier.ItemId != 0
                        ? await DailyLogRepository.ReadDailyLogById(currentDailyLogIdentifier.ItemId, linkedCts.Token).ConfigureAwait(false)
                        : await DailyLogRepository.ReadDailyLogByClientId(currentDailyLogIdentifier.ItemClientId, linkedCts.Token).ConfigureAwait(false);

                    // If the current log is not found, the empty list created above is returned.
                    if (currentDailyLog != null)
                    {
                        // The repository decides which log comes before currentDailyLog in its
                        // series; null means there is none.
                        DailyLog previousDailyLog = await DailyLogRepository.ReadPreviousDailyLogFromSeries(currentDailyLog, linkedCts.Token).ConfigureAwait(false);

                        if (previousDailyLog != null)
                        {
                            // This builds an identifier from the previous log so GetChildren can
                            // read that log's work logs; passing false skips attachment loading.
                            ProjectItemIdentifier previousDailyLogIdentifier = new ProjectItemIdentifier(previousDailyLog);
                            previousWorkLogs = await GetChildren(previousDailyLogIdentifier, linkedCts.Token, false).ConfigureAwait(false);
                        }
                    }

                    return previousWorkLogs;
                }
                catch (OperationCanceledException)
                {
                    return new List<DailyLogWork>();
                }
            }
        }

        /// <summary>
        ///     Sends a DailyLogwork to the server
        /// </summary>
        /// <param name="workLog">DailyLogWork</param>
        /// <param name="token">Cancellation Token</param>
        /// <returns>Task</returns>
        public async Task SendChild(DailyLogWork workLog, CancellationToken token = default)
        {
            // A null work log is ignored: nothing is stored, published or pushed.
            if (workLog == null)
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // The entity is marked before the upsert so that the stored copy already
                    // carries the sending state.
                    workLog.MarkForSending();
                    await WorkLogRepository.Upsert(workLog, linkedCts.Token).ConfigureAwait(false);
                    // Subscribers hear about this ClientId only after the local upsert has
                    // finished; if the upsert is cancelled, both the event and the push are
                    // skipped.
                    EventAggregator.GetEvent<PostWorkLogEvent>()
                        .Publish(new ClientIdPostStateChanged(true, false, workLog.ClientId));
                    SyncManager.StartBackgroundPush(true);
                }
                catch (OperationCanceledException)
                {
                    // no op
                }
            }
        }

        /// <summary>
        ///     Send set of DailyLogWorks to the server
        /// </summary>
        /// <param name="workLogs">IEnumerable<DailyLogWork></DailyLogWork></param>
        /// <param name="token">Cancellation Token</param>
        /// <returns>Task</returns>
        public async Task SaveMultipleWorkLogEntries(IEnumerable<DailyLogWork> workLogs, CancellationToken token = default)
        {
            // Null or empty input returns here, before a linked token source is created.
            if (workLogs == null || !workLogs.Any())
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    foreach (DailyLogWork workLog in workLogs)
                    {
                        // Entries whose DailyLogId is still 0 are skipped: they are not stored,
                        // announced or tracked. For example, with DailyLogIds 12, 0 and 12, only
                        // the first and third entries are upserted.
                        if (workLog.DailyLogId != 0)
                        {
                            workLog.MarkForSending();
                            await WorkLogRepository.Upsert(workLog, linkedCts.Token).ConfigureAwait(false);
                            EventAggregator.GetEvent<PostWorkLogEvent>()
                                .Publish(new ClientIdPostStateChanged(true, false, workLog.ClientId));
                            // Telemetry is recorded per saved entry, using this method's name
                            // together with the entry's ClientId, EnterpriseId and DailyLogId.
                            TrackDailyLogEntityChangeTelemetry(nameof(SaveMultipleWorkLogEntries), workLog.ClientId, workLog.EnterpriseId, workLog.DailyLogId);
                        }
                    }

                    // There is a single push after the loop, not one per entry, and it runs even
                    // when every entry was skipped. If cancellation happens mid-loop, earlier
                    // entries stay stored but the push does not start.
                    SyncManager.StartBackgroundPush(true);
                }
                catch (OperationCanceledException)
                {
                    // no op
                }
            }
        }

        /// <summary>
        ///     Deletes a ClientCreated DailyLogWork from the database.
        /// </summary>
        /// <param name="workLog">WorkLog to Delete from the server</param>
        /// <param name="token">Cancellation Token</param>
        /// <returns>Task</returns>
        public async Task DeleteChild(DailyLogWork workLog, CancellationToken token = default)
        {
            if (workLog == null)
            {
                return;
            }

            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token,
                Token))
            {
                try
                {
                    // The stored copy is looked up by ClientId instead of using the passed
                    // instance, so the deletion mark is applied to the repository's current state
                    // of the record.
                    DailyLogWork foundWorkLog =
                        await WorkLogRepository.ReadChildLogByClientId(workLog.ClientId, linkedCts.Token)
                            .ConfigureAwait(false);
                    // If no stored copy exists, nothing is marked and no push starts.
                    if (foundWorkLog != null)
                    {
                        // The record is flagged and upserted, not removed from the repository
                        // here.
                        foundWorkLog.MarkForDeletion();
                        await WorkLogRepository.Upsert(foundWorkLog, linkedCts.Token).ConfigureAwait(false);
                        SyncManager.StartBackgroundPush(true);
                    }
                }
                catch (OperationCanceledException)
                {
                    // no op
                }
            }
        }

        /// <summary>
        /// Retrieves the Contact or Organization associated with a Worklog
        /// </summary>
        /// <param name="workLogClientId">Client Id of the work log</param>
        /// <param name="ct">CancellationToken</param>
        /// <returns>Null of there is no organization or contact that match, or the work log is not found, otherwise, return the Organization or Contact associated with the work log.</returns>
        public async Task<ModelBase> GetOrganizationOrContactForWorkLog(Guid workLogClientId,
            CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    // The repository decides whether an organization or a contact applies; the
                    // return type is ModelBase so that either kind fits.
                    return await WorkLogRepository.GetWorkLogOrganizationOrContact(workLogClientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Updates the child logs with the created DailyLogID
        /// </summary>
        /// <param name="dailyLogIdentifier">DailyLogIdentifier</param>
        /// <param name="dailyLogId">DailyLog Id</param>
        /// <param name="ct">CancellationToken</param>
        /// <returns>Task</returns>
        public async Task UpdateChildItemsWithDailyLogId(ProjectItemIdentifier dailyLogIdentifier, long dailyLogId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    // The children are read by the identifier, and every one of them has its
                    // DailyLogId overwritten with the supplied value. For example, after the
                    // parent gets server Id 42, each of its work logs gets DailyLogId 42.
                    List<DailyLogWork> workLogs = await WorkLogRepository.ReadChildLogsForDailyLog(dailyLogIdentifier, linkedCts.Token, false);
                    foreach (DailyLogWork workLog in workLogs)
                    {
                        workLog.DailyLogId = dailyLogId;
                    }
                    // All modified logs are written back in a single UpsertAll call rather than
                    // one upsert per log.
                    await WorkLogRepository.UpsertAll(workLogs, linkedCts.Token);
                }
                catch (OperationCanceledException)
                {
                    // NO-OP
                }
            }
        }
    }
}
