/*
 * Pushes a change order's line items to the server in three steps. Push takes the push lock and
 * reads the items pending send. If any exist and the device is online, it handles each item whose
 * change order already has a server id: a delete if pending delete, otherwise a create if the item
 * has no server id, otherwise an update. Each outcome marks the item sent or failed and stores it
 * again. A successful create also writes the new id into the item's local costs, add-ons and
 * markups and recomputes totals through PCOHelper. Server errors add a TeamError and publish
 * PostProjectItemEvent for the change order.
 */
using Common.Events;
using Field.DTOs;
using Field.DTOs.ChangeManagement;
using Field.DTOs.Enums;
using Field.Mobile.ChangeMgmtModule.Sync.Interface;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.ChangeMgmtModule.Sync.Processors
{
    /// <summary>
    /// Pushes the line items of change orders: new items are created, edited ones updated and
    /// removed ones deleted on the server. A created item takes the server id, which its costs,
    /// add-ons and markups then carry so that they can follow it; each item sent publishes
    /// PCOItemSyncSuccessfulEvent. Items come down with their change order's details, so pull
    /// does nothing here.
    /// </summary>
    public class PCOItemSyncProcessor : BasePCOItemChildSyncProcessor<IPCOItemRepository, PCOItem>, IPCOItemSyncProcessor
    {
        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        /// <summary>
        /// The cost, add-on and markup repositories are used only by AssignItemIdToChildren, to
        /// hand a newly created item's server id to its children.
        /// </summary>
        [Dependency]
        public IPCOCostRepository PCOCostRepository { get; set; }

        [Dependency]
        public IPCOAddOnRepository PCOAddOnRepository { get; set; }

        [Dependency]
        public IPCOMarkupRepository PCOMarkupRepository { get; set; }

        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            // Items pending send come first, those with a send error follow.
            var pendingItems = await Repository.GetAllRecordsPendingSend(token, true).ConfigureAwait(false);
            var erroredItems = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);
            var syncingItems = pendingItems.Select(CreateSyncingEntityFromPCOItem).ToList();
            syncingItems.AddRange(erroredItems.Select(CreateSyncingEntityFromPCOItem));
            return syncingItems;
        }

        private SyncingEntity CreateSyncingEntityFromPCOItem(PCOItem pcoItem)
        {
            // Each entry names the item's change order (PCOId) as its parent work item, of type
            // PCO.
            return new SyncingEntity(pcoItem, 0, nameof(PCOItem),
                SyncableEntityType.PCOItem, 0, pcoItem.PCOId,
                WorkItemEntityType.PCO);
        }

        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            // Uses the same pending query as Push. A true result can still lead to nothing being
            // sent when the item's change order has no server id yet.
            var itemsPending = await Repository.GetAllRecordsPendingSend(token, true).ConfigureAwait(false);
            return itemsPending.Any();
        }

        public async Task<PushResult> Push(CancellationToken token)
        {
            // Only one push runs at a time; a request that arrives meanwhile is skipped.
            if (TryGetPushLock())
            {
                return await ReleasePushLockOnException(() => StartPushAsync(token)).ConfigureAwait(false);
            }
            // A skipped request reports NothingToPush rather than Error, so the caller does not
            // treat the overlap as a failure.
            return FinishPush(PushResultType.NothingToPush, "[PCOItem.PUSH] Push already running. Ignoring new push request.");
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[PCOItem.PUSH] Push starting...");

            // Pending records are read before the connection check, so an empty list returns
            // without touching the network.
            var pending = await Repository.GetAllRecordsPendingSend(token, true).ConfigureAwait(false);
            if (!pending.Any())
            {
                return FinishPush(PushResultType.NothingToPush, "[PCOItem.PUSH] No dirty records to push");
            }

            // The connection check is given CancellationToken.None, not the caller's token.
            if (!TeamConnectionService.CheckConnection(CancellationToken.None))
            {
                return FinishPush(PushResultType.NothingToPush, "[PCOItem.PUSH] Offline. Push aborted.");
            }

            try
            {
                // Items are sent one after another in the order the repository returns them. An
                // exception other than ServerErrorException leaves this loop, and the items after
                // it stay pending.
                foreach (var pcoItem in pending)
                {
                    // Items of a change order that has not reached the server yet wait for it.
                    var pcoView = await PCOViewRepository.ReadByClientId(pcoItem.PCOId, token).ConfigureAwait(false);
                    if (pcoView == null || pcoView.Id == Guid.Empty)
                    {
                        continue;
                    }

                    var projectIdentifier = new ProjectIdentifier
                    {
                        EnterpriseId = pcoView.EnterpriseId,
                        ProjectId = pcoView.ProjectId,
                        BusinessUnitId = pcoView.BusinessUnitId
                    };

                    // Deletion is checked first, so an item marked for delete is never created or
                    // updated.
                    if (pcoItem.IsPendingDelete)
                    {
                        await PushDeletePCOItem(pcoItem, pcoView.Id, projectIdentifier, token).ConfigureAwait(false);
                    }
                    else if (pcoItem.Id == Guid.Empty)
                    {
                        await PushNewPCOItem(pcoItem, pcoView.Id, projectIdentifier, token).ConfigureAwait(false);
                    }
                    else
                    {
                        await PushUpdatedPCOItem(pcoItem, pcoView.Id, projectIdentifier, token).ConfigureAwait(false);
                    }
                }

                return FinishPush(PushResultType.Success, "[PCOItem.PUSH] Push complete!");
            }
            catch (OperationCanceledException e)
            {
                // On cancellation the failure event carries an empty ProjectItemIdentifier rather
                // than this item's identity.
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(
                    new ProjectItemPostStateChanged(false, true, new ProjectItemIdentifier(), false));
                return FinishPush(PushResultType.Error, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(
                    new ProjectItemPostStateChanged(false, true, new ProjectItemIdentifier(), false));
                return FinishPush(PushResultType.Error, e.Message);
            }
        }

        private async Task PushNewPCOItem(PCOItem pcoItem, Guid pcoId, ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // The endpoint is built inline because the item has no server id yet, and
            // BuildEndpointUri expects one.
            var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"Change/ChangeOrders/{pcoId}/ChangeOrderItems/Create");
            var pcoItemToSendDto = TeamMapper.Instance.Map<PcoItemCreateDto>(pcoItem);

            try
            {
                var result = await RestService.Post<PcoItemCreateDto, MobileResponse<PcoItemCreateReponseDto>>(requestUri, pcoItemToSendDto, token).ConfigureAwait(false);
                // A create counts as successful only when Result is present, because its Id is
                // needed. Update and delete accept any response without an error.
                if (result?.Result != null && !result.HasError)
                {
                    // The server id replaces the empty Id, so later pushes update this item, and
                    // its children, which waited for that id, can now be sent.
                    pcoItem.MarkAsSent();
                    pcoItem.Id = result.Result.Id;
                    await Repository.Upsert(pcoItem, token).ConfigureAwait(false);
                    // Children take the new id before the add-on totals are recomputed for
                    // pcoItem.Id. The item's own totals in the change order are updated after
                    // that.
                    await AssignItemIdToChildren(pcoItem, result.Result.DefaultAddOns, token).ConfigureAwait(false);
                    await PCOHelper.UpdateAddOnTotals(pcoItem.Id, token).ConfigureAwait(false);
                    await PCOHelper.UpdatePCOItemInTotals(pcoItem, token).ConfigureAwait(false);
                    PublishItemSynced(pcoItem, projectIdentifier);
                }
                else
                {
                    pcoItem.MarkAsFailedSend();
                    await Repository.Upsert(pcoItem, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
                // The server error is handled here, so the loop in StartPushAsync goes on with the
                // next item.
                await ProcessServerError(pcoItem, token);
            }
        }

        private async Task PushUpdatedPCOItem(PCOItem pcoItem, Guid pcoId, ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            var requestUri = BuildEndpointUri(projectIdentifier, pcoId, pcoItem.Id, "Update");
            var pcoItemToSendDto = TeamMapper.Instance.Map<PcoItemUpdateDto>(pcoItem);

            try
            {
                // The update response body is typed as object and is not read; only null and
                // HasError decide the outcome.
                var result = await RestService.Post<PcoItemUpdateDto, MobileResponse<object>>(requestUri, pcoItemToSendDto, token).ConfigureAwait(false);
                if (result != null && !result.HasError)
                {
                    pcoItem.MarkAsSent();
                    await Repository.Upsert(pcoItem, token).ConfigureAwait(false);
                    PublishItemSynced(pcoItem, projectIdentifier);
                }
                else
                {
                    pcoItem.MarkAsFailedSend();
                    await Repository.Upsert(pcoItem, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(pcoItem, token);
            }
        }

        private async Task PushDeletePCOItem(PCOItem pcoItem, Guid pcoId, ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            var requestUri = BuildEndpointUri(projectIdentifier, pcoId, pcoItem.Id, "Delete");

            try
            {
                var result = await RestService.Post<object, MobileResponse<object>>(requestUri, null, token).ConfigureAwait(false);
                if (result != null && !result.HasError)
                {
                    pcoItem.MarkAsSent();
                    // The local row is removed only after the server confirms the delete. On
                    // failure it is kept and marked failed, so GetCurrentlyPushingAndErrored still
                    // lists it.
                    await Repository.Delete(pcoItem, token).ConfigureAwait(false);
                    PublishItemSynced(pcoItem, projectIdentifier);
                }
                else
                {
                    pcoItem.MarkAsFailedSend();
                    await Repository.Upsert(pcoItem, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(pcoItem, token);
            }
        }

        /// <summary>
        /// The costs, add-ons and markups made while the item had no server id take it now; the
        /// add-ons the server attached to the new item by default are stored beside them.
        /// </summary>
        private async Task AssignItemIdToChildren(PCOItem pcoItem, List<PcoAddOnDto> defaultAddOns, CancellationToken token)
        {
            // Children are matched by the item's ClientId, because PCOItemId was not known when
            // they were made. They are read per change order and then filtered to this item.
            var costs = (await PCOCostRepository.ReadPCOCostsByPCOId(pcoItem.PCOId, token).ConfigureAwait(false))
                .Where(x => x.PCOItemClientId == pcoItem.ClientId).ToList();
            costs.ForEach(x => x.PCOItemId = pcoItem.Id);
            await PCOCostRepository.UpsertAll(costs, token).ConfigureAwait(false);

            var addOns = (await PCOAddOnRepository.ReadPCOAddOnsByPCOId(pcoItem.PCOId, token, true).ConfigureAwait(false))
                .Where(x => x.PCOItemClientId == pcoItem.ClientId).ToList();
            addOns.ForEach(x => x.PCOItemId = pcoItem.Id);
            // Default add-ons are numbered after the local ones. The projection runs fully in
            // ToList before AddRange adds anything, so addOns.Count stays fixed while it runs. For
            // example, with 2 local add-ons and 3 defaults, the defaults get positions 2, 3 and 4.
            // A null list counts as no defaults.
            addOns.AddRange((defaultAddOns ?? new List<PcoAddOnDto>()).Select((x, i) =>
            {
                var pcoAddOn = TeamMapper.Instance.Map<PCOAddOn>(x);
                pcoAddOn.PCOItemClientId = pcoItem.ClientId;
                pcoAddOn.PCOId = pcoItem.PCOId;
                pcoAddOn.PCOItemId = pcoItem.Id;
                pcoAddOn.Position = addOns.Count + i;
                return pcoAddOn;
            }).ToList());
            await PCOAddOnRepository.UpsertAll(addOns, token).ConfigureAwait(false);

            var markups = (await PCOMarkupRepository.ReadPCOMarkupsByPCOId(pcoItem.PCOId, token).ConfigureAwait(false))
                .Where(x => x.PCOItemClientId == pcoItem.ClientId).ToList();
            markups.ForEach(x => x.PCOItemId = pcoItem.Id);
            await PCOMarkupRepository.UpsertAll(markups, token).ConfigureAwait(false);
        }

        private void PublishItemSynced(PCOItem pcoItem, ProjectIdentifier projectIdentifier)
        {
            // The event names the item by its ClientId, which does not change when the server id
            // is assigned.
            EventAggregator.GetEvent<PCOItemSyncSuccessfulEvent>()
                .Publish(new ProjectItemIdentifier(0, pcoItem.ClientId, WorkItemEntityType.PCO, projectIdentifier));
        }

        private async Task ProcessServerError(PCOItem pcoItem, CancellationToken token)
        {
            Logger.Log("[PCOItem.PUSH] Server Error");
            // The item is stored as failed before the error record is written, so its state is
            // saved even if writing the error throws.
            pcoItem.MarkAsFailedSend();
            await Repository.Upsert(pcoItem, token).ConfigureAwait(false);
            var errors = new List<TeamError>
            {
                new TeamError
                {
                    // The error is keyed to the item's client id, and ItemClientId is its change
                    // order. The post event below also names the change order, so the failure
                    // shows up on the change order rather than the line item.
                    ClientId = pcoItem.ClientId,
                    ItemClientId = pcoItem.PCOId,
                    Message = "Server Internal Error"
                }
            };
            await TeamErrorRepository.UpsertItemTeamErrors(errors, token).ConfigureAwait(false);
            var identifier = new ProjectItemIdentifier(0, pcoItem.PCOId, WorkItemEntityType.PCO);
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(
                new ProjectItemPostStateChanged(false, true, identifier, false));
        }
    }
}
