using Field.DTOs;
using Field.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.Common.Events;
using Newtonsoft.Json;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using DralaRix.Telemetry;

namespace Field.Mobile.DailyLogModule.Services
{
    public class DailyLogEquipmentService : BaseDailyLogService, IDailyLogEquipmentService
    {
        /// <summary>
        /// The <see cref="IDailyLogEquipmentRepository"/> instance.
        /// </summary>
        [Dependency]
        public IDailyLogEquipmentRepository EquipmentLogRepository { get; set; }

        /// <summary>
        /// The <see cref="IEquipmentRepository"/> instance.
        /// </summary>
        [Dependency]
        public IEquipmentRepository EquipmentRepository { get; set; }

        /// <summary>
        /// The <see cref="IEventAggregator"/> instance.
        /// </summary>
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        /// <summary>
        /// The <see cref="IDailyLogRepository"/> instance.
        /// </summary>
        [Dependency]
        public IDailyLogRepository DailyLogRepository { get; set; }

        /// <summary>
        /// Retrieves all on site equipment associated with the daily log.
        /// </summary>
        /// <param name="dailyLogIdentifier">The daily log identifier.</param>
        /// <param name="ct">The cancellation token.</param>
        /// <param name="withAttachments">Flag to indicate the associated attachments should be retrieved.</param>
        /// <returns>All the on site equipment associated with the daily log.</returns>
        public async Task<List<DailyLogEquipment>> GetChildren(ProjectItemIdentifier dailyLogIdentifier, CancellationToken ct, bool withAttachments = false)
        {
            // The linked source cancels when either the caller's token or the service-wide
            // BaseService.Token fires. The using block disposes the linked source once the read
            // finishes.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    // This fails fast when either token is already cancelled. The catch below then
                    // turns that into an empty list.
                    linkedCts.Token.ThrowIfCancellationRequested();

                    // The empty list is always replaced by the repository result on the next line.
                    List<DailyLogEquipment> equipmentLogs = new List<DailyLogEquipment>();

                    equipmentLogs = await EquipmentLogRepository.ReadEquipmentLogsForDailyLogWithUpdateInfo(dailyLogIdentifier, linkedCts.Token, false).ConfigureAwait(false);

                    // Attachments are loaded one entry at a time, so the cost is one awaited
                    // lookup per equipment entry. A null or empty list skips the loop, and a null
                    // result from the repository is returned as null.
                    if (withAttachments == true && equipmentLogs != null && equipmentLogs.Any())
                    {
                        foreach (var equipmentLog in equipmentLogs)
                        {
                            // The attachment lookup is given the caller's ct and not the linked
                            // token. Cancelling BaseService.Token does not stop these calls
                            // directly; only the ct passed in does.
                            equipmentLog.Attachments = await this.GetAttachmentsForDailyLogChildItem(AttachmentEntityType.DailyLogEquipment, equipmentLog.Id, equipmentLog.ClientId, ct);
                        }
                    }

                    return equipmentLogs;
                }
                catch (OperationCanceledException)
                {
                    // Do nothing...
                    return new List<DailyLogEquipment>();
                }
            }
        }

        /// <summary>
        /// Gets all the equipment logs associated with the daily log that comes previous to the associated identifier.
        /// </summary>
        /// <param name="currentDailyLogIdentifier">The current daily log identifier.</param>
        /// <param name="ct">The cancellation token.</param>
        public async Task<List<DailyLogEquipment>> GetPreviousDaysEquipmentLogs(ProjectItemIdentifier currentDailyLogIdentifier, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    List<DailyLogEquipment> previousEquipmentLogs = new List<DailyLogEquipment>();

                    // An ItemId of 0 means the current log is known only by its client id, so it
                    // is read by ItemClientId instead.
                    DailyLog currentDailyLog = (currentDailyLogIdentifier.ItemId != 0)
                            ? await DailyLogRepository.ReadDailyLogById(currentDailyLogIdentifier.ItemId, linkedCts.Token).ConfigureAwait(false)
                            : await DailyLogRepository.ReadDailyLogByClientId(currentDailyLogIdentifier.ItemClientId, linkedCts.Token).ConfigureAwait(false);

                    if (currentDailyLog != null)
                    {
                        DailyLog previousDailyLog = await DailyLogRepository.ReadPreviousDailyLogFromSeries(currentDailyLog, linkedCts.Token).ConfigureAwait(false);

                        if (previousDailyLog != null)
                        {
                            ProjectItemIdentifier previousDailyLogIdentifier = new ProjectItemIdentifier(previousDailyLog);
                            // Attachments are not loaded for the previous day's entries.
                            previousEquipmentLogs = await GetChildren(previousDailyLogIdentifier, linkedCts.Token, false).ConfigureAwait(false);
                        }
                    }
                    // This is empty when the current log is not found or when there is no earlier
                    // log in the series.
                    return previousEquipmentLogs;
                }
                catch
                {
                    // Do Nothing...
                    return new List<DailyLogEquipment>();
                }
            }
        }

        /// <summary>
        /// Marks the <see cref="DailyLogEquipment"/> instance for sending, saves it to the repository, publishes the post event
        /// and starts a background push.
        /// </summary>
        /// <param name="equipmentLog">The <see cref="DailyLogEquipment"/> to save.</param>
        /// <param name="token">The cancellation token.</param>
        /// <returns>An awaitable Task.</returns>
        public async Task SendChild(DailyLogEquipment equipmentLog, CancellationToken token = default)
        {
            if (equipmentLog == null) { return; }
            // The linked source here uses Token, while the read methods use BaseService.Token.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Safety mechanism for setting the log entity state to send
                    equipmentLog.MarkForSending();

                    await EquipmentLogRepository.Upsert(equipmentLog, linkedCts.Token).ConfigureAwait(false);

                    // Publish event
                    EventAggregator.GetEvent<PostEquipmentLogEvent>().Publish(new ClientIdPostStateChanged(true, false, equipmentLog.ClientId));

                    // ignoreAttempts: true asks for a push even if earlier attempts were counted
                    // against it.
                    SyncManager.StartBackgroundPush(true);
                }
                catch (OperationCanceledException)
                {
                    // Do Nothing...
                }
            }
        }

        /// <summary>
        /// Saves multiple <see cref="DailyLogEquipment"/> instances to the repository.  This is used to facilitate the "copy from previous" feature.
        /// </summary>
        /// <param name="equipmentLogs">The <see cref="DailyLogEquipment"/> instances to save.</param>
        /// <param name="token">The cancellation token.</param>
        /// <returns>An awaitable Task.</returns>
        public async Task SaveMultiplEquipmentLogEntries(IEnumerable<DailyLogEquipment> equipmentLogs, CancellationToken token = default)
        {
            // A null or empty sequence returns at once, without a push. The sequence is enumerated
            // twice, once by Any and once by the loop.
            if (equipmentLogs == null || !equipmentLogs.Any()) { return; }
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    foreach (DailyLogEquipment equipmentLog in equipmentLogs)
                    {
                        if (equipmentLog.DailyLogId != 0)
                        {
                            // Safety mechanism for setting the log entity state to send
                            equipmentLog.MarkForSending();

                            await EquipmentLogRepository.Upsert(equipmentLog, linkedCts.Token).ConfigureAwait(false);

                            // Publish event
                            EventAggregator.GetEvent<PostEquipmentLogEvent>().Publish(new ClientIdPostStateChanged(true, false, equipmentLog.ClientId));

                            // Telemetry is sent once for each entry that was saved.
                            TrackDailyLogEntityChangeTelemetry(nameof(SaveMultiplEquipmentLogEntries), equipmentLog.ClientId, equipmentLog.EnterpriseId, equipmentLog.DailyLogId);
                        }
                    }

                    // The push starts once, after the whole loop, and not once per entry. If
                    // cancellation stops the loop partway, the entries already saved stay in the
                    // repository but no push is started here.
                    SyncManager.StartBackgroundPush(true);
                }
                catch (OperationCanceledException)
                {
                    // Do Nothing...
                }
            }
        }

        /// <summary>
        /// Retrieves an <see cref="DailyLogEquipment"/> by its <see cref="Guid">client id</see>.
        /// </summary>
        /// <param name="equipmentLogClientId">The equipment log client id.</param>
        /// <param name="ct">The cancellation token.</param>
        /// <returns>The <see cref="DailyLogEquipment"/>.</returns>
        public async Task<DailyLogEquipment> GetChild(Guid equipmentLogClientId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    // The repository result is returned as given, which may be null when no entry
                    // has that client id.
                    return await EquipmentLogRepository.ReadChildLogByClientId(equipmentLogClientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // Do nothing...
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="Equipment"/> instance related to the <paramref name="equipmentId"/>.
        /// </summary>
        /// <param name="equipmentId">The equipment identifier.</param>
        /// <param name="ct">The cancellation token.</param>
        /// <returns>The <see cref="Equipment"/> instance.</returns>
        public async Task<Equipment> GetEquipmentForEquipmentLog(long equipmentId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    return await EquipmentLogRepository.GetEquipmentForEquipmentLog(equipmentId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // Do nothing...
                    return null;
                }
            }
        }


        /// <summary>
        /// Gets the <see cref="Equipment"/> instance related to the <paramref name="equipmentClientId"/>.
        /// </summary>
        /// <param name="equipmentClientId">The equipment client identifier.</param>
        /// <param name="ct">The cancellation token.</param>
        /// <returns>The <see cref="Equipment"/> instance.</returns>
        public async Task<Equipment> GetEquipmentForEquipmentLog(Guid equipmentClientId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();
                    return await EquipmentLogRepository.GetEquipmentForEquipmentLog(equipmentClientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // Do nothing...
                    return null;
                }
            }
        }


        /// <summary>
        /// Attempts to remove the <see cref="DailyLogEquipment"/>.
        /// </summary>
        /// <param name="equipmentLog">The <see cref="DailyLogEquipment"/>.</param>
        /// <param name="token">The cancellation token.</param>
        /// <returns>An awaitable Task.</returns>
        public async Task DeleteChild(DailyLogEquipment equipmentLog, CancellationToken token = default)
        {
            if (equipmentLog == null) { return; }
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Find the equipment log in the repository
                    DailyLogEquipment foundEquipmentLog = await EquipmentLogRepository.ReadChildLogByClientId(equipmentLog.ClientId, linkedCts.Token).ConfigureAwait(false);

                    // If found, mark it for deletion and save it
                    if (foundEquipmentLog != null)
                    {
                        // Safety mechanism for setting the log entity state to delete
                        foundEquipmentLog.MarkForDeletion();

                        await EquipmentLogRepository.Upsert(foundEquipmentLog, linkedCts.Token).ConfigureAwait(false);

                        // Unlike the save methods, deleting publishes no PostEquipmentLogEvent.
                        SyncManager.StartBackgroundPush(true);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Do Nothing...
                }
            }
        }

        /// <summary>
        /// Loops through the equipment logs associated with the <paramref name="dailyLogIdentifier"/> then sets the daily log id.
        /// </summary>
        /// <param name="dailyLogIdentifier">The daily log identifier.</param>
        /// <param name="dailyLogId">The daily log id.</param>
        /// <param name="ct">The cancellation token.</param>
        /// <returns>An awaitable Task.</returns>
        public async Task UpdateChildItemsWithDailyLogId(ProjectItemIdentifier dailyLogIdentifier, long dailyLogId, CancellationToken ct)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, BaseService.Token))
            {
                try
                {
                    // Unlike the other reads, this call and UpsertAll below have no
                    // ConfigureAwait(false). They resume on the captured context.
                    List<DailyLogEquipment> equipmentLogs = await EquipmentLogRepository.ReadChildLogsForDailyLog(dailyLogIdentifier, 
                                                                                                                    linkedCts.Token, false);
                    // A null list from the repository would throw here. That exception is not an
                    // OperationCanceledException, so it reaches the caller.
                    foreach (var equipmentLog in equipmentLogs)
                    {
                        // Each entry is relinked to the given daily log id in memory only. The
                        // single UpsertAll below saves them all in one call.
                        equipmentLog.DailyLogId = dailyLogId;
                    }

                    // No event is published and no push is started here. The relinked entries wait
                    // for the next sync.
                    await EquipmentLogRepository.UpsertAll(equipmentLogs, linkedCts.Token);
                }
                catch (OperationCanceledException)
                {
                    // Do Nothing...
                }
            }
        }
    }
}
