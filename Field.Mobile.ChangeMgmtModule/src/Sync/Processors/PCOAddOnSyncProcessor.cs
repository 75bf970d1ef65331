/*
 * Sends locally changed PCO add-ons and pending add-on order changes to the server, and lists the
 * add-ons still being sent or in error. Push reads the dirty add-ons and the PCO items flagged for
 * reordering, and stops early when there are none or the device is offline. It posts the reorders
 * first, then groups the add-ons by PCO and PCO item and sends each one to the delete, create or
 * update endpoint. Each send records the outcome on the add-on in the repository; a success also
 * recomputes the item totals and publishes a change event. Server errors are also stored as team
 * errors.
 */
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
    public class PCOAddOnSyncProcessor : BasePCOItemChildSyncProcessor<IPCOAddOnRepository, PCOAddOn>, IPCOAddOnSyncProcessor
    {
        /// <summary>
        /// Unity fills these properties by property injection after construction, so they are not
        /// yet set inside a constructor.
        /// </summary>
        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public IPCORepository PCORepository { get; set; }

        /// <summary>
        /// Pending records come first, then errored ones, with no de-duplication between the two
        /// lists.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingPCOAddOns = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var erroredPCOAddOns = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);

            var syncingAddOns = pendingPCOAddOns
                .Select(CreateSyncingEntityFromPCOMarkup)
                .ToList();

            syncingAddOns.AddRange(erroredPCOAddOns.Select(CreateSyncingEntityFromPCOMarkup));

            return syncingAddOns;
        }

        /// <summary>
        /// Each entity is tied to its parent PCO through PCOId and WorkItemEntityType.PCO; the
        /// add-on itself is passed along as the payload.
        /// </summary>
        private SyncingEntity CreateSyncingEntityFromPCOMarkup(PCOAddOn pcoAddOn)
        {
            return new SyncingEntity(pcoAddOn, 0, "PCOAddOn", SyncableEntityType.PCOAddOn, 0,
                pcoAddOn.PCOId, WorkItemEntityType.PCO, 0);
        }

        /// <summary>
        /// True when either an add-on awaits sending or any PCO item still has its add-on reorder
        /// flag set, so a reorder alone is enough to need a push.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            var addOnsPending = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var pendingReorder = await PCOItemRepository.GetAllPendingAddOnReorder(token).ConfigureAwait(false);

            return addOnsPending.Any() || pendingReorder.Any();
        }

        public async Task PushReorders(List<PCOItem> dirtyReorders, CancellationToken token)
        {
            if (dirtyReorders.Any())
            {
                foreach (var pcoItem in dirtyReorders)
                {
                    // The full add-on list of the item is read, not just changed entries, because
                    // the server takes the complete order in one call.
                    var addonsToReorder = await Repository.ReadPCOAddOnsByPCOItemId(pcoItem.Id, token).ConfigureAwait(false);

                    // An item is skipped when it has no add-ons or when any of them is still
                    // pending send. Its flag stays set, so the reorder is retried on a later push
                    // once those add-ons are sent.
                    if (addonsToReorder.Any() && !addonsToReorder.Any(x => x.IsPendingSend))
                    {
                        var identifier = await CreateProjectIdentifier(pcoItem.PCOId, pcoItem.Id, token);
                        // Ids go out in ascending Position. For example, A at 2, B at 0 and C at 1
                        // give [B, C, A].
                        var addonsIdList = addonsToReorder.OrderBy(x => x.Position).Select(x => x.Id).ToList();
                        var requestBody = new PCOOrderItems { Ids = addonsIdList };

                        // Item1 is the project identifier; the PCO item returned in Item2 is not
                        // needed here.
                        await TaskUpdateOrder(requestBody, pcoItem, identifier.Item1, token).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Posts the full ordered id list for one PCO item. On success the item's reorder flag is
        /// cleared and saved, so the item drops out of GetAllPendingAddOnReorder. An error response
        /// or a swallowed ServerErrorException leaves the flag set, so the reorder is retried on
        /// the next push.
        /// </summary>
        private async Task TaskUpdateOrder(PCOOrderItems addOnOrder, PCOItem item, ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            var requestUri = BuildEndpointUri(projectIdentifier, item.PCOId, item.Id, "AddOns/Order");

            try
            {
                var result = await RestService.Post<PCOOrderItems, MobileResponse<object>>(requestUri, addOnOrder, token).ConfigureAwait(false);
                if (result?.HasError != true)
                {
                    item.PendingAddOnReorderSync = false;
                    await PCOItemRepository.Upsert(item, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
            }
        }

        public async Task<PushResult> Push(CancellationToken token)
        {
            Logger.Log("[PCOAddOn.PUSH] Push starting...");

            // The two queries are independent, so a push with only reorders still continues past
            // the empty check below.
            var dirtyPCOAddOns =  await Repository.GetAllPendingRecords(token).ConfigureAwait(false);
            var dirtyReorders = await PCOItemRepository.GetAllPendingAddOnReorder(token).ConfigureAwait(false);

            if (!dirtyPCOAddOns.Any() && !dirtyReorders.Any())
            {
                return FinishPush(PushResultType.None, "[PCOAddOn.PUSH] No dirty records to push");
            }

            // The connection check uses CancellationToken.None rather than the push token.
            var isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.None, "[PCOAddOn.PUSH] Offline. Push aborted.");
            }

            // Reorders run before the try block. An exception from them leaves Push directly
            // rather than becoming a Fail result.
            if (dirtyReorders.Any())
            {
                await PushReorders(dirtyReorders, token).ConfigureAwait(false);
            }

            try
            {
                // Grouped by PCO and PCO item so the project identifier and PCO item are resolved
                // once per PCO item, using the first add-on's PCO item client id for the group.
                var groupedDirtyPCOAddOns = dirtyPCOAddOns.GroupBy(x => new { x.PCOId, x.PCOItemClientId });
                foreach (var pcoAddOnsToSend in groupedDirtyPCOAddOns)
                {
                    var firstAddOn = pcoAddOnsToSend.First();
                    var identifier = await CreateProjectIdentifier(firstAddOn.PCOId, firstAddOn.PCOItemClientId, token);

                    // When no PCO item can be resolved, the whole group is skipped. Its records
                    // keep their dirty state and are picked up again on the next push.
                    if (identifier.Item2 == null)
                        continue;

                    foreach (var dirtyPCOAddOn in pcoAddOnsToSend)
                    {
                        // Delete is checked first, so a pending delete goes to the delete endpoint
                        // even when the add-on has no server id yet. An empty Id otherwise means
                        // the server has never created it.
                        if (dirtyPCOAddOn.IsPendingDelete)
                        {
                            await DeletePCOAddOn(dirtyPCOAddOn, identifier.Item1, identifier.Item2, token).ConfigureAwait(false);
                        }
                        else if (dirtyPCOAddOn.Id == Guid.Empty)
                        {
                            await PushNewPCOAddOn(dirtyPCOAddOn, identifier.Item1, identifier.Item2, token).ConfigureAwait(false);
                        }
                        else
                        {
                            await UpdatePCOAddOn(dirtyPCOAddOn, identifier.Item1, identifier.Item2, token).ConfigureAwait(false);
                        }
                    }
                }

                // Success is returned once every group has been walked, even if single add-ons
                // were marked as failed; the bool each send returns is not used.
                return FinishPush(PushResultType.Success, "[PCOAddOn.PUSH] Push complete!");
            }
            catch (OperationCanceledException e)
            {
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, default(ProjectItemIdentifier)));

                return FinishPush(PushResultType.Fail, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);

                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, default(ProjectItemIdentifier)));

                return FinishPush(PushResultType.Fail, e.Message);
            }
        }

        private async Task<bool> DeletePCOAddOn(PCOAddOn pcoAddOn, ProjectIdentifier projectIdentifier, PCOItem pcoItem, CancellationToken token)
        {
            // The URI uses the add-on's server PCOItemId, while grouping and identifier lookup use
            // PCOItemClientId.
            var requestUri = BuildEndpointUri(projectIdentifier, pcoAddOn.PCOId, pcoAddOn.PCOItemId, "AddOns/Delete");
            var pcoAddOnToDeleteDto = TeamMapper.Instance.Map<PcoAddOnDeleteDto>(pcoAddOn);
            var isSuccess = false;

            try
            {
                var result =
                    await RestService.Post<PcoAddOnDeleteDto, MobileResponse<object>>(requestUri, pcoAddOnToDeleteDto, token)
                        .ConfigureAwait(false);

                // Unlike the reorder post, a null response counts as a failure here.
                if (result != null && !result.HasError)
                {
                    pcoAddOn.MarkAsSent();
                    // On success the local row is removed, not kept. Totals are then recomputed
                    // for the PCO item resolved for the group.
                    await Repository.Delete(pcoAddOn, token).ConfigureAwait(false);

                    await PCOHelper.UpdatePCOItemInTotals(pcoItem, token).ConfigureAwait(false);

                    isSuccess = true;

                    EventAggregator.GetEvent<PCODeleteEvent>()
                        .Publish(new ChangePostStateChanged(pcoAddOn.PCOId, pcoAddOn.PCOItemId, pcoAddOn.Id, true, false, Common.Enums.ChangeEventType.AddOn));
                }
                else
                {
                    // The upsert stores the failed state, which is what GetAllRecordsWithSendError
                    // later reports.
                    pcoAddOn.MarkAsFailedSend();
                    await Repository.Upsert(pcoAddOn, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(pcoAddOn, token);
            }

            return isSuccess;
        }

        private async Task<bool> UpdatePCOAddOn(PCOAddOn pcoAddOn, ProjectIdentifier projectIdentifier, PCOItem pcoItem, CancellationToken token)
        {
            var requestUri = BuildEndpointUri(projectIdentifier, pcoAddOn.PCOId, pcoAddOn.PCOItemId, "AddOns/Update");
            var pcoAddUpdateDto = TeamMapper.Instance.Map<PcoAddOnUpdateDto>(pcoAddOn);
            var isSuccess = false;

            try
            {
                var result = await RestService.Post<PcoAddOnUpdateDto, MobileResponse<object>>(requestUri, pcoAddUpdateDto, token).ConfigureAwait(false);

                // The record is kept and saved as sent, so it leaves the pending lists but stays
                // available locally.
                if (result != null && !result.HasError)
                {
                    pcoAddOn.MarkAsSent();
                    await Repository.Upsert(pcoAddOn, token).ConfigureAwait(false);

                    await PCOHelper.UpdatePCOItemInTotals(pcoItem, token).ConfigureAwait(false);

                    isSuccess = true;
                    EventAggregator.GetEvent<PCOUpdateEvent>()
                        .Publish(new ChangePostStateChanged(pcoAddOn.PCOId, pcoAddOn.PCOItemId, pcoAddOn.Id, true, false, Common.Enums.ChangeEventType.AddOn));
                }
                else
                {
                    pcoAddOn.MarkAsFailedSend();
                    await Repository.Upsert(pcoAddOn, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(pcoAddOn, token);
            }

            return isSuccess;
        }

        private async Task<bool> PushNewPCOAddOn(PCOAddOn pcoAddOn, ProjectIdentifier projectIdentifier, PCOItem pcoItem, CancellationToken token)
        {
            var requestUri = BuildEndpointUri(projectIdentifier, pcoAddOn.PCOId, pcoAddOn.PCOItemId, "AddOns/Create");
            var pcoAddOnToSendDto = TeamMapper.Instance.Map<PcoAddOnCreateDto>(pcoAddOn);
            var isSuccess = false;

            try
            {
                var result =
                    await RestService.Post<PcoAddOnCreateDto, MobileResponse<PcoAddOnCreateReponseDto>>(requestUri, pcoAddOnToSendDto,
                            token)
                        .ConfigureAwait(false);

                if (result != null && !result.HasError)
                {
                    // The server-assigned Id replaces Guid.Empty before saving. A later push of
                    // this record then takes the update branch instead of creating it again.
                    pcoAddOn.IsPendingSend = false;
                    pcoAddOn.Id = result.Result.Id;
                    // The Id must be saved before the totals update and the event, which both work
                    // with the stored add-on and its new Id.
                    await Repository.Upsert(pcoAddOn, token).ConfigureAwait(false);

                    await PCOHelper.UpdatePCOItemInTotals(pcoItem, token).ConfigureAwait(false);

                    isSuccess = true;
                    EventAggregator.GetEvent<PCOPostEvent>()
                        .Publish(new ChangePostStateChanged(pcoAddOn.PCOId, pcoAddOn.PCOItemId, pcoAddOn.Id, true, false, Common.Enums.ChangeEventType.AddOn));
                }
                else
                {
                    pcoAddOn.MarkAsFailedSend();
                    await Repository.Upsert(pcoAddOn, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(pcoAddOn, token);
            }

            return isSuccess;
        }

        /// <summary>
        /// Used by the delete, create and update paths for a ServerErrorException, so the record is
        /// marked failed the same way as an error response.
        /// </summary>
        private async Task ProcessServerError(PCOAddOn pcoAddOn, CancellationToken token)
        {
            Logger.Log($"[PCOAddOn.PUSH] Server Error");

            pcoAddOn.MarkAsFailedSend();
            await Repository.Upsert(pcoAddOn, token).ConfigureAwait(false);

            var errors = new List<TeamError>
            {
                new TeamError
                {
                    // The error is keyed by the add-on's ClientId, with the parent PCO id as the
                    // item it belongs to.
                    ClientId = pcoAddOn.ClientId,
                    ItemClientId = pcoAddOn.PCOId,
                    Message = "Server Internal Error"
                }
            };

            await TeamErrorRepository.UpsertItemTeamErrors(errors, token).ConfigureAwait(false);

            // The identifier points at the parent PCO, so listeners mark that PCO's post as failed
            // rather than the single add-on.
            var identifier = new ProjectItemIdentifier(0, pcoAddOn.PCOId, WorkItemEntityType.PCO);
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, identifier));
        }
    }
}
