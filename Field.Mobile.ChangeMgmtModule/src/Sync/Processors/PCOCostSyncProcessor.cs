/*
 * Pushes locally changed change-order costs (PCOCost) and pending cost reorders to the server, and
 * keeps the local markup and totals in step with each result. Push takes a push lock, then
 * StartPushAsync reads the pending costs and the items flagged for a cost reorder. It sends the
 * reorders first, then each cost grouped by its parent item as a create, update or delete post.
 * Each successful post updates the repository, recomputes the matching markup through AddMarkup,
 * refreshes totals through PCOHelper and publishes change events. Each failure marks the cost as a
 * failed send, and a server exception also records a team error.
 */
using Field.DTOs;
using Field.DTOs.ChangeManagement;
using Field.DTOs.Enums;
using Field.Mobile.ChangeMgmtModule.Sync.Interface;
using Field.Mobile.Common.Enums;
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
    /// The repository, item repository, REST, mapper and event members used below come from the
    /// generic base class; the two injected repositories add team-error storage and markup lookup.
    /// </summary>
    public class PCOCostSyncProcessor : BasePCOItemChildSyncProcessor<IPCOCostRepository, PCOCost>, IPCOCostSyncProcessor
    {
        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }
        [Dependency]
        public IPCOMarkupRepository PCOMarkupRepository { get; set; }
        /// <summary>
        /// Concatenates the pending costs, then the errored costs, into one list without removing
        /// duplicates, so a record returned by both queries appears twice.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingPCOCosts = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var erroredPCOCosts = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);
            var syncingPCOs = pendingPCOCosts.Select(CreateSyncingEntityFromPCOCost).ToList();
            syncingPCOs.AddRange(erroredPCOCosts.Select(CreateSyncingEntityFromPCOCost));
            return syncingPCOs;
        }

        /// <summary>
        /// Each syncing entity is attached to its PCO (PCOId with WorkItemEntityType.PCO) rather
        /// than to the cost's parent item.
        /// </summary>
        private SyncingEntity CreateSyncingEntityFromPCOCost(PCOCost pcoCost)
        {
            return new SyncingEntity(pcoCost, 0, nameof(PCOCost),
                SyncableEntityType.PCOCost, 0, pcoCost.PCOId,
                WorkItemEntityType.PCO);
        }

        /// <summary>
        /// Unlike StartPushAsync, this counts pending costs whose PCOItemId is still Guid.Empty, so
        /// it can return true when a push then finds nothing to send.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            var costsPending = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var pendingReorder = await PCOItemRepository.GetAllPendingCostReorder(token).ConfigureAwait(false);
            return costsPending.Any() || pendingReorder.Any();
        }

        public async Task<PushResult> Push(CancellationToken token)
        {
            // When the lock is already held, the request returns Skipped instead of waiting, so
            // concurrent callers never run two pushes at once.
            var pushLockObtained = TryGetPushLock();
            if (pushLockObtained)
            {
                return await ReleasePushLockOnException(() => StartPushAsync(token)).ConfigureAwait(false);
            }
            return FinishPush(PushResultType.Skipped, "[PCOCost.PUSH] Push already running. Ignoring new push request.");
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[PCOCost.PUSH] Push starting...");

            //get all dirty project changes
            var pending = await Repository.GetAllRecordsPendingSend(token, true).ConfigureAwait(false);
            // Reorders are tracked on the parent items through PendingCostReorderSync, not on the
            // cost rows.
            var dirtyReorders = await PCOItemRepository.GetAllPendingCostReorder(token).ConfigureAwait(false);

            // Costs whose PCOItemId is still Guid.Empty are left out here and stay pending for a
            // later push.
            var pendingSend = pending.Where(x => x.PCOItemId != Guid.Empty);
            
            // The push is skipped only when both sources are empty; either one alone is enough to
            // continue.
            if (!pendingSend.Any() && !dirtyReorders.Any())
            {
                return FinishPush(PushResultType.Skipped, "[PCOCost.PUSH] No dirty records to push");
            }

            var isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);

            if (!isOnline)
            {
                return FinishPush(PushResultType.Skipped,
                    "[PCOCost.PUSH] Offline. Push aborted.");
            }

            // Reorders run before the cost posts and outside the try block below, so an exception
            // from them is not caught by the handlers there.
            if (dirtyReorders.Any())
            {
                await PushReorders(dirtyReorders, token).ConfigureAwait(false);
            }

            try
            {
                // Grouping by PCOItemId lets every cost in a group share one identifier lookup;
                // for example, five costs spread over two items need two lookups, not five.
                var groupedDirtyPCOCosts = pendingSend.GroupBy(x => x.PCOItemId);

                foreach (var pcoCostsToSend in groupedDirtyPCOCosts)
                {
                    // The first cost supplies PCOId and PCOItemClientId for the whole group, which
                    // holds because every cost in the group has the same PCOItemId.
                    var firstCost = pcoCostsToSend.First();

                    var identifier = await CreateProjectIdentifier(firstCost.PCOId, firstCost.PCOItemClientId, token);
                    // When no parent item is found, the whole group is skipped and its costs keep
                    // their pending state for the next push.
                    if (identifier.Item2 == null)
                    {
                        continue;
                    }
                    foreach (var pendingSendPCOCost in pcoCostsToSend)
                    {
                        if (pendingSendPCOCost.IsPendingDelete)
                        {
                            await PushDeletePCOCost(pendingSendPCOCost, identifier.Item1, identifier.Item2, token).ConfigureAwait(false);
                        }
                        else
                        {
                            // An Id of Guid.Empty marks a cost the server has not created yet, so
                            // it goes to Create; any other Id goes to Update.
                            var newPCOCostError = pendingSendPCOCost.Id == Guid.Empty
                                ? await PushNewPCOCost(pendingSendPCOCost, identifier.Item1, identifier.Item2, token).ConfigureAwait(false)
                                : await PushUpdatedPCOCost(pendingSendPCOCost, identifier.Item1, identifier.Item2, token).ConfigureAwait(false);
                        }
                    }
                }

                // Successful is returned even when individual costs failed, because each push
                // method handles its own failure by marking the cost and does not throw.
                return FinishPush(PushResultType.Successful, "[PCOCost.PUSH] Push complete!");
            }
            catch (OperationCanceledException e)
            {
                // Cancellation publishes the same failure event as other exceptions but is not
                // logged.
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(
                    new ProjectItemPostStateChanged(false, true, default, false));
                return FinishPush(PushResultType.Error, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);
                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(
                    new ProjectItemPostStateChanged(false, true, default, false));
                return FinishPush(PushResultType.Error, e.Message);
            }
        }

        /// <summary>
        /// An item is reordered only when it has costs and none of them is still pending send;
        /// otherwise its PendingCostReorderSync flag stays set and the reorder is retried on a
        /// later push.
        /// </summary>
        public async Task PushReorders(List<PCOItem> dirtyReorders, CancellationToken token)
        {
            if (dirtyReorders.Any())
            {
                foreach (var pcoItem in dirtyReorders)
                {
                    var costsToReorder = await Repository.ReadPCOCostsByPCOItemId(pcoItem.Id, token).ConfigureAwait(false);
                    if (costsToReorder.Any() && !costsToReorder.Any(x => x.IsPendingSend))
                    {
                        // Unlike the cost loop, the returned item is not checked for null here;
                        // only the project identifier is used.
                        var identifier = await CreateProjectIdentifier(pcoItem.PCOId, pcoItem.Id, token);

                        // The body lists cost Ids sorted by Position, so costs at positions 3, 1,
                        // 2 with Ids C, A, B are sent as [A, B, C].
                        var costsIdList = costsToReorder.OrderBy(x => x.Position).Select(x => x.Id).ToList();

                        var requestBody = new PCOOrderItems
                        {
                            Ids = costsIdList
                        };

                        await TaskUpdateOrder(requestBody, pcoItem, identifier.Item1, token).ConfigureAwait(false);
                    }
                }
            }
        }
        /// <summary>
        /// Posts the ordered Id list to the item's Costs/Order endpoint and clears the item's
        /// reorder flag on success.
        /// </summary>
        private async Task TaskUpdateOrder(PCOOrderItems costOrder, PCOItem item, ProjectIdentifier projectIdentifier,
            CancellationToken token)
        {
            var requestUri = BuildEndpointUri(projectIdentifier, item.PCOId, item.Id, "Costs/Order");
            // A ServerErrorException is swallowed here, which leaves the reorder flag set and
            // records no team error.
            try
            {
                var result =
                    await RestService.Post<PCOOrderItems, MobileResponse<object>>(requestUri, costOrder, token)
                        .ConfigureAwait(false);

                // The flag is cleared only after the post returns without throwing and without an
                // error response. A server error leaves it set, so the reorder is retried on the next push.
                if (result?.HasError != true)
                {
                    item.PendingCostReorderSync = false;

                    await PCOItemRepository.Upsert(item, token).ConfigureAwait(false);
                }

            }
            catch (ServerErrorException)
            {
            }
        }
        /// <summary>
        /// Deletes a cost on the server and, on success, removes it locally, then recomputes its
        /// markup from the costs that remain and refreshes the add-on and item totals. The returned
        /// string is always null.
        /// </summary>
        private async Task<string> PushDeletePCOCost(PCOCost pcoCost, ProjectIdentifier projectIdentifier, PCOItem pcoItem, CancellationToken token)
        {
            var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"Change/ChangeOrders/{pcoCost.PCOId}/ChangeOrderItems/{pcoCost.PCOItemId}/Costs/Delete");
            var pcoCostToDeleteDto = TeamMapper.Instance.Map<PcoCostDeleteDto>(pcoCost);
            try
            {
                var result = await RestService.Post<PcoCostDeleteDto, MobileResponse<object>>(requestUri, pcoCostToDeleteDto, token).ConfigureAwait(false);
                if (result != null && !result.HasError)
                {
                    pcoCost.MarkAsSent();
                    // The delete comes before AddMarkup, so the markup NetAmount is summed from
                    // the repository after this cost is gone.
                    await Repository.Delete(pcoCost, token).ConfigureAwait(false);
                    // Passing null makes AddMarkup recompute the local markup from the remaining
                    // costs instead of taking one from the server.
                    var updatedMarkup = await AddMarkup(pcoCost, null, token);
                    await PCOHelper.UpdateAddOnTotals(pcoItem.Id, token);
                    await PCOHelper.UpdatePCOItemInTotals(pcoItem, token).ConfigureAwait(false);
                    EventAggregator.GetEvent<PCODeleteEvent>().Publish(new ChangePostStateChanged(pcoCost.PCOId, pcoCost.PCOItemId, pcoCost.Id, true, false, ChangeEventType.Cost));
                    if (updatedMarkup != null)
                    {
                        EventAggregator.GetEvent<PCOUpdateEvent>().Publish(new ChangePostStateChanged(updatedMarkup.PCOId, updatedMarkup.PCOItemId, updatedMarkup.Id, true, false, ChangeEventType.Markup));
                    }
                }
                else
                {
                    // A null response or one with HasError keeps the line and marks it as a failed send.
                    // No team error is recorded for it, unlike a ServerErrorException.
                    pcoCost.MarkAsFailedSend();
                    await Repository.Upsert(pcoCost, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(pcoCost, token);
                return null;
            }

            return null;
        }
        /// <summary>
        /// Sends an edited cost and applies the server's markup, if any. This path alone also calls
        /// UpdateMarkupTotals, before the add-on and item totals.
        /// </summary>
        private async Task<string> PushUpdatedPCOCost(PCOCost pcoCost, ProjectIdentifier projectIdentifier, PCOItem pcoItem, CancellationToken token)
        {
            var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"Change/ChangeOrders/{pcoCost.PCOId}/ChangeOrderItems/{pcoCost.PCOItemId}/Costs/Update");
            var pcoCostToupdateDto = TeamMapper.Instance.Map<PcoCostUpdateDto>(pcoCost);
            try
            {
                var result = await RestService.Post<PcoCostUpdateDto, MobileResponse<PcoCostUpdateResponseDto>>(requestUri, pcoCostToupdateDto, token).ConfigureAwait(false);
                // Success needs both a non-null Result and no HasError; the create path checks the
                // HTTP status code instead.
                if (result?.Result != null && !result.HasError)
                {
                    pcoCost.MarkAsSent();                    
                    await Repository.Upsert(pcoCost, token).ConfigureAwait(false);
                    // A null Markup in the response falls back to recomputing the local markup for
                    // this cost type.
                    var updatedMarkup = await AddMarkup(pcoCost, result.Result.Markup, token).ConfigureAwait(false);
                    await PCOHelper.UpdateMarkupTotals(pcoItem.Id, token);
                    await PCOHelper.UpdateAddOnTotals(pcoItem.Id, token);
                    await PCOHelper.UpdatePCOItemInTotals(pcoItem, token).ConfigureAwait(false);
                    EventAggregator.GetEvent<PCOUpdateEvent>().Publish(new ChangePostStateChanged(pcoCost.PCOId, pcoCost.PCOItemId, pcoCost.Id, true, false, ChangeEventType.Cost));
                    if (updatedMarkup != null)
                    {
                        EventAggregator.GetEvent<PCOUpdateEvent>().Publish(new ChangePostStateChanged(updatedMarkup.PCOId, updatedMarkup.PCOItemId, updatedMarkup.Id, true, false, ChangeEventType.Markup));
                    }
                }
                else
                {
                    pcoCost.MarkAsFailedSend();
                    await Repository.Upsert(pcoCost, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(pcoCost, token);
                return null;
            }
            return null;
        }
        /// <summary>
        /// Creates a cost on the server and stores the Id the server assigns, so later pushes of
        /// this record go to Update.
        /// </summary>
        private async Task<string> PushNewPCOCost(PCOCost pcoCost, ProjectIdentifier projectIdentifier, PCOItem pcoItem, CancellationToken token)
        {
            var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"Change/ChangeOrders/{pcoCost.PCOId}/ChangeOrderItems/{pcoCost.PCOItemId}/Costs/Create");
            var pcoCostToSendDto = TeamMapper.Instance.Map<PcoCostCreateDto>(pcoCost);

            try
            {
                var result = await RestService.Post<PcoCostCreateDto, MobileResponse<PcoCostCreateResponseDto>>(requestUri, pcoCostToSendDto, token).ConfigureAwait(false);
                // Success is judged by the HTTP status code and a non-null Result, not by
                // HasError.
                if (result?.Result != null && HttpStatusCodeHelper.IsSuccessStatusCode(result.HttpStatusCode))
                {
                    // The flag is cleared directly here, while the update and delete paths call
                    // MarkAsSent.
                    pcoCost.IsPendingSend = false;
                    // The server Id replaces Guid.Empty before the upsert, which is what routes
                    // this cost to Update on its next change.
                    pcoCost.Id = result.Result.Id;
                    await Repository.Upsert(pcoCost, token).ConfigureAwait(false);
                    var updatedMarkup = await AddMarkup(pcoCost, result.Result.Markup, token).ConfigureAwait(false);
                    await PCOHelper.UpdateAddOnTotals(pcoItem.Id, token);
                    await PCOHelper.UpdatePCOItemInTotals(pcoItem, token).ConfigureAwait(false);
                    EventAggregator.GetEvent<PCOPostEvent>().Publish(new ChangePostStateChanged(pcoCost.PCOId, pcoCost.PCOItemId, pcoCost.Id, true, false, ChangeEventType.Cost));
                    if (updatedMarkup != null)
                    {
                        // When the server returned no markup, the locally recomputed one is
                        // reported as an update; a server markup is reported as a post with the
                        // cost's PCO and item Ids.
                        if (result.Result.Markup == null)
                        {
                            EventAggregator.GetEvent<PCOUpdateEvent>().Publish(new ChangePostStateChanged(updatedMarkup.PCOId, updatedMarkup.PCOItemId, updatedMarkup.Id, true, false, ChangeEventType.Markup));
                        }
                        else
                        {
                            EventAggregator.GetEvent<PCOPostEvent>().Publish(new ChangePostStateChanged(pcoCost.PCOId, pcoCost.PCOItemId, updatedMarkup.Id, true, false, ChangeEventType.Markup));
                        }
                    }
                }
                else
                {
                    pcoCost.MarkAsFailedSend();
                    await Repository.Upsert(pcoCost, token).ConfigureAwait(false);
                }
            }
            catch (ServerErrorException)
            {
                await ProcessServerError(pcoCost, token);
                return null;
            }

            return null;
        }

        /// <summary>
        /// Returns the markup saved for the cost's type, or null when no server markup was given
        /// and no local markup matches the cost type.
        /// </summary>
        private async Task<PCOMarkup> AddMarkup(PCOCost pcoCost, PcoMarkupDto markupDto, CancellationToken token)
        {
            PCOMarkup markup;
            if (markupDto == null)
            {
                // Without a server markup, the item's existing markup is matched to the cost type,
                // ignoring case, so "lab" matches "LAB".
                var markups = await PCOMarkupRepository.ReadPCOMarkupsByPCOItemId(pcoCost.PCOItemId, token);
                markup = markups
                    .FirstOrDefault(m => String.Compare(m.CostTypeCode, pcoCost.CostTypeCode, true) == 0);
                if (markup == null)
                {
                    return null;
                }

                var costs = (await Repository.ReadPCOCostsByPCOItemId(pcoCost.PCOItemId, token))
                    .Where(c => String.Compare(c.CostTypeCode, pcoCost.CostTypeCode, true) ==0);
                // NetAmount becomes the sum of all this item's costs of the same type, with a
                // missing Estimate counted as zero; estimates of 100, null and 50 give 150.
                markup.NetAmount = Convert.ToDecimal(costs.Sum(x => x.Estimate.HasValue ? x.Estimate.Value : (decimal)0));

            }
            else
            {
                // The mapped server markup gets its cost type and parent Ids from the cost, so it
                // is stored under the same item as the cost.
                markup = TeamMapper.Instance.Map<PCOMarkup>(markupDto);
                markup.CostTypeCode = pcoCost.CostTypeCode;
                markup.PCOId = pcoCost.PCOId;
                markup.PCOItemClientId = pcoCost.PCOItemClientId;
                markup.PCOItemId = pcoCost.PCOItemId;

                // Here NetAmount is set to this one cost's Estimate, not to a sum over the item's
                // costs.
                if (pcoCost.Estimate != null && markup.MarkupPercent != null)
                {
                    markup.NetAmount = pcoCost.Estimate;
                }
            }

            // The amount is recomputed only when both the cost's Estimate and the percent are set;
            // otherwise the earlier MarkupAmount is kept, even if NetAmount was just resummed.
            if (pcoCost.Estimate != null && markup.MarkupPercent != null)
            {
                // NetAmount 1250.40 with MarkupPercent 0.15 gives 187.56, which whole-dollar
                // rounding turns into 188.
                markup.MarkupAmount = markup.NetAmount * markup.MarkupPercent;

                if (markup.RoundToWholeDollar)
                {
                    // AwayFromZero rounds a midpoint up in size, so 186.5 becomes 187, whereas the
                    // default banker's rounding would give 186.
                    markup.MarkupAmount = Math.Round(markup.MarkupAmount.Value, 0, MidpointRounding.AwayFromZero);
                }
            }

            await PCOMarkupRepository.Upsert(markup, token).ConfigureAwait(false);
            return markup;
        }
        /// <summary>
        /// Handles a ServerErrorException from any cost post by marking the cost as a failed send
        /// and recording a team error against its PCO.
        /// </summary>
        private async Task ProcessServerError(PCOCost pcoCost, CancellationToken token)
        {
            Logger.Log("[PCOCost.PUSH] Server Error");
            pcoCost.MarkAsFailedSend();
            await Repository.Upsert(pcoCost, token).ConfigureAwait(false);
            var errors = new List<TeamError>
            {
                new TeamError
                {
                    // The error is keyed by the cost's ClientId, with the PCOId as the item, and
                    // carries a fixed message rather than the exception text.
                    ClientId = pcoCost.ClientId,
                    ItemClientId = pcoCost.PCOId,
                    Message = "Server Internal Error"
                }
            };
            await TeamErrorRepository.UpsertItemTeamErrors(errors, token).ConfigureAwait(false);
            // The published failure event points at the PCO, not at the cost or its item.
            var identifier = new ProjectItemIdentifier(0, pcoCost.PCOId, WorkItemEntityType.PCO, default);
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(
                new ProjectItemPostStateChanged(false, true, identifier
                    , false));
        }
    }
}
