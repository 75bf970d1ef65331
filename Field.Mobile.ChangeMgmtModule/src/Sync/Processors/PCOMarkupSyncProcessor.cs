/*
 * Sends locally edited PCO markups and pending markup reorders to the server, and reports which
 * markups are still waiting to go or have failed. Push takes a push lock and hands off to
 * StartPushAsync. That method reads pending markups and the PCO items flagged for reorder, stops
 * early when there is nothing to send or the device is offline, sends the reorders, then posts
 * each markup grouped by PCO and PCO item. A successful post marks the markup sent, recalculates
 * totals and publishes an update event. A failed post marks it failed, and a server error also
 * records a team error and publishes an error post state.
 */
using Field.DTOs;
using Field.DTOs.ChangeManagement;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.ChangeMgmtModule.Sync.Interface;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using static Field.Mobile.Common.Events.ProjectItemPostStateChanged;

namespace Field.Mobile.ChangeMgmtModule.Sync.Processors
{
    /// <summary>
    /// Repository, PCOItemRepository, RestService, EventAggregator, Logger and the push-lock
    /// helpers come from the base processor; this class adds the markup-specific push flow on top
    /// of them.
    /// </summary>
    public class PCOMarkupSyncProcessor : BasePCOItemChildSyncProcessor<IPCOMarkupRepository, Field.Models.PCOMarkup>, IPCOMarkupSyncProcessor
    {
        /// <summary>
        /// Unity sets these properties by property injection after construction, so they are only
        /// usable once the container has resolved the processor.
        /// </summary>
        [Dependency]
        public IChangeSignalRService ChangeSignalRService { get; set; }
        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        /// <summary>
        /// The result lists pending markups first, then errored ones, each in the order the
        /// repository returns them.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingPCOMarkups = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var erroredPCOMarkups = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);

            var syncingMarkups = pendingPCOMarkups.Select(CreateSyncingEntityFromPCOMarkup).ToList();

            syncingMarkups.AddRange(erroredPCOMarkups.Select(CreateSyncingEntityFromPCOMarkup));

            return syncingMarkups;
        }

        /// <summary>
        /// Every markup is tied to its work item only through its PCO id with entity type PCO;
        /// parent id and item index are fixed at zero.
        /// </summary>
        private SyncingEntity CreateSyncingEntityFromPCOMarkup(Field.Models.PCOMarkup pcoMarkup) =>
            new SyncingEntity(
                pcoMarkup,
                parentId: 0,
                nameof(Field.Models.PCOMarkup),
                SyncableEntityType.PCOMarkup,
                0,
                pcoMarkup.PCOId,
                Field.DTOs.Enums.WorkItemEntityType.PCO,
                itemIndex: 0
            );

        /// <summary>
        /// Only records pending send count here; markups that failed to send do not make this true.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            return (await Repository.GetAllRecordsPendingSend(token)).Any();
        }

        /// <summary>
        /// When the lock is already held, the call returns an Ignored result at once instead of
        /// waiting for the running push.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            bool pushLockObtained = TryGetPushLock();
            if (pushLockObtained)
            {
                return await ReleasePushLockOnException(() => StartPushAsync(token)).ConfigureAwait(false);
            }
            else
            {
                return FinishPush(PushResultType.Ignored, "[PCOMarkup.PUSH] Push already running. Ignoring new push request.");
            }
        }

        /// <summary>
        /// Calling this directly skips the push lock that Push takes.
        /// </summary>
        public async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[PCOMarkup.PUSH] Push starting...");

            var pending = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var dirtyReorders = await PCOItemRepository.GetAllPendingMarkupReorder(token).ConfigureAwait(false);
            // Markups whose PCOItemId is still the empty Guid are left out and stay pending,
            // because the update URL built in PushUpdatedPCOMarkup embeds that id.
            var dirtyPCOMarkups = pending.Where(x => x.PCOItemId != Guid.Empty);

            // The push returns before the connection check when neither markups nor reorders are
            // waiting, so an idle push never touches the network.
            if (!dirtyPCOMarkups.Any() && !dirtyReorders.Any())
            {
                return FinishPush(PushResultType.Ignored, "[PCOMarkup.PUSH] No dirty records to push");
            }

            // The check uses CancellationToken.None, so the caller's token cannot cancel the
            // connection check itself.
            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.Ignored, "[PCOMarkup.PUSH] Offline. Push aborted.");
            }

            // Reorders are sent before any markup update and outside the try block, so an
            // exception from them leaves StartPushAsync without the error event being published.
            if (dirtyReorders.Any())
            {
                await PushReorders(dirtyReorders, token).ConfigureAwait(false);
            }

            try
            {
                // Groups use the PCO id plus the PCO item client id. For example, five markups
                // spread over two items of one PCO give two groups and two identifier lookups.
                var groupedDirtyPCOMarkups = dirtyPCOMarkups.GroupBy(x => new { x.PCOId, x.PCOItemClientId });
                // The SignalR connection is opened once, before any markup is posted.
                var connectionId = await ChangeSignalRService.Connect();
                foreach (var pcoMarkupsToSend in groupedDirtyPCOMarkups)
                {
                    var firstMarkup = pcoMarkupsToSend.First();

                    // One project identifier and PCO item is resolved per PCO item group, using the
                    // group's PCOItemClientId. When no item comes back, the whole group is
                    // skipped and those markups stay pending.
                    var (identifier, PCOItem) = await CreateProjectIdentifier(firstMarkup.PCOId, firstMarkup.PCOItemClientId, token);
                    if (PCOItem == null)
                    {
                        continue;
                    }
                    // Markups in a group are posted one after another. A server error on one is
                    // handled inside PushUpdatedPCOMarkup, so the loop moves on, but any other
                    // exception stops the remaining markups.
                    foreach (var dirtyPCOMarkup in pcoMarkupsToSend)
                    {
                        await PushUpdatedPCOMarkup(dirtyPCOMarkup, identifier, PCOItem, token).ConfigureAwait(false);
                    }
                }

                return FinishPush(PushResultType.Complete, "[PCOCost.PUSH] Push complete!");
            }
            catch (OperationCanceledException e)
            {
                // On cancellation only the post-state error event is published; unlike the general
                // catch below, the exception is not logged.
                Field.Mobile.Common.Events.PostProjectItemEvent postEvent = EventAggregator.GetEvent<Field.Mobile.Common.Events.PostProjectItemEvent>();
                postEvent.Publish(new Field.Mobile.Common.Events.ProjectItemPostStateChanged(stillPosting: false, hasError: true));

                return FinishPush(PushResultType.Error, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);

                Field.Mobile.Common.Events.PostProjectItemEvent postEvent = EventAggregator.GetEvent<Field.Mobile.Common.Events.PostProjectItemEvent>();
                postEvent.Publish(new Field.Mobile.Common.Events.ProjectItemPostStateChanged(stillPosting: false, hasError: true));

                return FinishPush(PushResultType.Error, e.Message);
            }
        }

        /// <summary>
        /// A PCO item is reordered only when it has markups and none of them is pending send.
        /// Otherwise it is skipped with its reorder flag still set, so it is tried again on a later
        /// push.
        /// </summary>
        public async Task PushReorders(List<Field.Models.PCOItem> dirtyReorders, CancellationToken token)
        {
            if (dirtyReorders.Any())
            {
                foreach (Field.Models.PCOItem pcoItem in dirtyReorders)
                {
                    var markupsToReorder = await Repository.ReadPCOMarkupsByPCOItemId(pcoItem.Id, token).ConfigureAwait(false);

                    if (markupsToReorder.Any() && !(markupsToReorder.Any(x => x.IsPendingSend)))
                    {
                        // Here the lookup uses the PCO item's Id, while the markup path uses
                        // PCOItemClientId; only the identifier from the returned tuple is used.
                        var identifier = await CreateProjectIdentifier(pcoItem.PCOId, pcoItem.Id, token);

                        // Ids are sent in ascending Position order. For example, markups A, B and
                        // C at positions 2, 0 and 1 produce [B, C, A].
                        var leftToRightOrderedMarkupIds = markupsToReorder.OrderBy(x => x.Position).Select(x => x.Id).ToList();
                        var requestBody = new PCOOrderItems() { Ids = leftToRightOrderedMarkupIds };

                        await UpdateOrder(requestBody, pcoItem, identifier.Item1, token).ConfigureAwait(false);
                    }
                }
            }
        }

        private async Task UpdateOrder(PCOOrderItems costOrder, Field.Models.PCOItem item, ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // The order is posted to the PCO item's Markups/Order endpoint, built from the item's
            // PCO id and its own Id.
            var requestUri = BuildEndpointUri(projectIdentifier, item.PCOId, item.Id, "Markups/Order");

            try
            {
                var result = await RestService.Post<PCOOrderItems, MobileResponse<object>>(requestUri, costOrder, token).ConfigureAwait(false);

                // The reorder flag is cleared only after the post returns without throwing and
                // without an error response. Either failure leaves the flag set so the reorder is
                // retried on a later push.
                if (result?.HasError != true)
                {
                    item.PendingMarkupReorderSync = false;
                    await PCOItemRepository.Upsert(item, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
            }
        }

        private async Task<string> PushUpdatedPCOMarkup(Field.Models.PCOMarkup pcoMarkup, ProjectIdentifier projectIdentifier, Field.Models.PCOItem pcoItem, CancellationToken token)
        {
            // The PCO id and PCO item id both go into the path, which is why markups with an empty
            // item id are filtered out earlier.
            var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"Change/ChangeOrders/{pcoMarkup.PCOId}/ChangeOrderItems/{pcoMarkup.PCOItemId}/Markups/Update");
            var pcoMarkupToSendDto = TeamMapper.Instance.Map<PcoMarkupUpdateDto>(pcoMarkup);

            try
            {
                var result = await RestService.Post<PcoMarkupUpdateDto, MobileResponse<object>>(requestUri, pcoMarkupToSendDto, token).ConfigureAwait(false);
                // Here a null response counts as a failed send, the same as a response that
                // reports an error.
                if (result != null && !result.HasError)
                {
                    pcoMarkup.MarkAsSent();
                    await Repository.Upsert(pcoMarkup, token).ConfigureAwait(false);

                    // Totals are recalculated only after the markup is saved as sent: add-on
                    // totals first, then the PCO item totals.
                    await PCOHelper.UpdateAddOnTotals(pcoItem.Id, token);
                    await PCOHelper.UpdatePCOItemInTotals(pcoItem, token).ConfigureAwait(false);

                    // Each successful markup publishes its own update event, carrying the PCO,
                    // item and markup ids.
                    EventAggregator.GetEvent<Field.Mobile.Common.Events.PCOUpdateEvent>().Publish(new Field.Mobile.Common.Events.ChangePostStateChanged(pcoMarkup.PCOId, pcoMarkup.PCOItemId, pcoMarkup.Id, isPosting: true, hasError: false, Field.Mobile.Common.Enums.ChangeEventType.Markup));
                }
                else
                {
                    // The failed state is saved so later repository reads of records with a send
                    // error include this markup.
                    pcoMarkup.MarkAsFailedSend();
                    await Repository.Upsert(pcoMarkup, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(pcoMarkup, token);
            }


            return null;
        }

        /// <summary>
        /// A server error marks the markup failed and saves it. It then stores one team error keyed
        /// by the markup's ClientId with the PCO id as the item client id, and publishes an error
        /// post state for the PCO.
        /// </summary>
        private async Task ProcessServerError(Field.Models.PCOMarkup pcoMarkup, CancellationToken token)
        {
            Logger.Log("[PCOMarkup.PUSH] Server Error");
            pcoMarkup.MarkAsFailedSend();
            await Repository.Upsert(pcoMarkup, token).ConfigureAwait(false);

            var errors = new List<TeamError>
            {
                new TeamError
                {
                    ClientId = pcoMarkup.ClientId,
                    ItemClientId = pcoMarkup.PCOId,
                    Message = "Server Internal Error",
                }
            };

            await TeamErrorRepository.UpsertItemTeamErrors(errors, token).ConfigureAwait(false);

            // The identifier uses zero with the PCO id and entity type PCO, the same pairing
            // CreateSyncingEntityFromPCOMarkup uses.
            var identifier = new ProjectItemIdentifier(0, pcoMarkup.PCOId, Field.DTOs.Enums.WorkItemEntityType.PCO);
            EventAggregator.GetEvent<Field.Mobile.Common.Events.PostProjectItemEvent>()
                .Publish(new Field.Mobile.Common.Events.ProjectItemPostStateChanged(stillPosting: false, hasError: true, identifier));
        }
    }
}
