/*
 * Provides the change-order data operations that the module's view models call. It builds a
 * PCOViewModel tree from local repositories, and it writes, reorders and removes PCOs, items,
 * costs, add-ons, markups and comments. Most writes follow one path: mark the entity, persist it
 * through its repository, start a background push with SyncManager, then publish a Prism event so
 * open screens refresh. Most methods link the caller's token with the service's Token and swallow
 * failures, returning null, false or an empty list instead of throwing. History is pulled from the
 * server one call at a time under a static semaphore, and TransferToERP posts to the server before
 * rewriting the local Source fields.
 */
using AutoMapper;
using Common.Events;
using Field.DTOs;
using Field.DTOs.ChangeManagement.History;
using Field.DTOs.Enums;
using Field.Mobile.ChangeMgmtModule.Helpers.Interface;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.ChangeMgmtModule.ViewModels.Controls;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Prism.Events;
using Prism.Ioc;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using Telemetry = DralaRix.Telemetry.Telemetry;

namespace Field.Mobile.ChangeMgmtModule.Services
{
    /// <summary>
    /// The PCO related services to the module
    /// </summary>
    public class PCOService : BaseService, IPCOService
    {
        #region Dependencies

        /// <summary>
        /// Each repository and service below is property-injected by Unity after construction, so
        /// none of them is set when an instance is created with new instead of being resolved from
        /// the container.
        /// </summary>
        [Dependency]
        public IPCORepository PCORepository { get; set; }
        [Dependency]
        public IPCOViewRepository PCOViewRepository { get; set; }
        [Dependency]
        public IPCOProjectSettingsRepository PCOProjectSettingsRepository { get; set; }
        [Dependency]
        public IPCOItemRepository PCOItemRepository { get; set; }
        [Dependency]
        public IPCOTotalRepository PCOTotalRepository { get; set; }
        [Dependency]
        public IPCOMarkupRepository PCOMarkupRepository { get; set; }
        [Dependency]
        public IPCOCostRepository PCOCostRepository { get; set; }
        [Dependency]
        public IPCOAddOnRepository PCOAddOnRepository { get; set; }
        [Dependency]
        public IPCOCommentRepository PCOCommentRepository { get; set; }
        [Dependency]
        public IPCOHistoryRepository PCOHistoryRepository { get; set; }
        [Dependency]
        public IFeatureService FeatureService { get; set; }
        /// <summary>
        /// Holds the add-on calculation and the totals adjustment that CalculateAddOn and
        /// UpdatePCOItem hand their work to.
        /// </summary>
        [Dependency]
        public IPCOHelper PCOHelper { get; set; }
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }
        [Dependency]
        public IPageDialogService PageDialogService { get; set; }
        [Dependency]
        public IRestService RestService { get; set; }
        [Dependency]
        public IConnectionService TeamConnectionService { get; set; }
        [Dependency]
        public IProjectService ProjectService { get; set; }

        #endregion

        #region Private Fields

        /// <summary>
        /// Static, with an initial and maximum count of one, so at most one PullHistory across all
        /// instances of the service holds it at a time; later callers wait asynchronously instead
        /// of blocking a thread.
        /// </summary>
        private static readonly SemaphoreSlim historyPullLock = new SemaphoreSlim(1, 1);

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the whole view model for one PCO: header, totals and items, each item holding its
        /// add-ons, markups and costs. Returns null when no PCO row exists for the client id and
        /// also when any step throws, so a null result does not tell the caller which of the two
        /// happened.
        /// </summary>
        public async Task<PCOViewModel> BuildPCOViewModel(ProjectItemIdentifier itemIdentifier, IChangeMgmtNavigationService navService, CancellationToken token)
        {
            // The linked source cancels when either the caller's token or the service's Token is
            // cancelled; the using block disposes it, and with it its registrations on both
            // tokens, when the method leaves.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // The feature flag is looked up per enterprise, while the standalone check
                    // below is per project; IsStandalone catches its own failures and yields false
                    // for them.
                    bool createEnabled = await FeatureService.IsFeatureEnabled(itemIdentifier.EnterpriseId, "PCOCreateEnabled");
                    bool standalone = await IsStandalone(itemIdentifier.ProjectId).ConfigureAwait(false);
                    PCO pco = await PCORepository.Read(itemIdentifier.ItemClientId, linkedCts.Token).ConfigureAwait(false);
                    PCOView pcoView = await PCOViewRepository.Read(itemIdentifier.ItemClientId, linkedCts.Token).ConfigureAwait(false);

                    // Editing children needs both the feature flag and a team-managed source. A
                    // missing PCOView gives a null source, which IsManagedByTeam treats as false,
                    // so in that case every child view model is built with canCreate false.
                    bool canCreate = createEnabled && IsManagedByTeam(pcoView?.Source);
                    if (pco is PCO)
                    {
                        // The header view model receives the raw feature flag, while the item,
                        // add-on, markup and cost view models receive the narrower canCreate.
                        var vm = new PCOViewModel(pco, createEnabled, standalone);

                        // update totals
                        List<PCOItem> items = await PCOItemRepository.ReadPCOItemsByPCOId(itemIdentifier.ItemClientId, token).ConfigureAwait(false);
                        PCOTotal totals = await PCOTotalRepository.ReadPCOTotalsByPCOId(itemIdentifier.ItemClientId, token).ConfigureAwait(false);
                        // A PCO without a totals row gets a null Totals rather than an empty
                        // totals view model, so views bound to it must handle null.
                        vm.Totals = totals != null ? new PCOTotalsViewModel(totals) : null;
                        // Items keep the order the repository returns them in; only the add-ons,
                        // markups and costs below are sorted by Position. Each item view model
                        // gets this service and the dialog service so it can call back into the
                        // methods of this class.
                        vm.Items.ReplaceRange(items.Select(item => new PCOItemViewModel(item, canCreate, standalone, navService, this, PageDialogService) { ProjectIdentifier = itemIdentifier.ProjectIdentifier }).ToList());

                        // All children of the PCO are read once here and split per item in the
                        // loop below, rather than reading each item's children separately.
                        List<PCOMarkup> markups = await PCOMarkupRepository.ReadPCOMarkupsByPCOId(itemIdentifier.ItemClientId, token).ConfigureAwait(false);
                        List<PCOCost> costs = await PCOCostRepository.ReadPCOCostsByPCOId(itemIdentifier.ItemClientId, token).ConfigureAwait(false);
                        List<PCOAddOn> addOns = await PCOAddOnRepository.ReadPCOAddOnsByPCOId(itemIdentifier.ItemClientId, token).ConfigureAwait(false);
                        
                        // Each child list is filtered against every item by PCOItemClientId, so a
                        // child whose item id matches no loaded item is not shown anywhere.
                        // Example: with items A and B and two costs for A at positions 2 and 1, A
                        // gets them in order 1, 2 and B gets an empty cost list.
                        foreach (var item in vm.Items)
                        {
                            item.AddOnItems.ReplaceRange(addOns.Where(x => x.PCOItemClientId == item.ClientId).OrderBy(x => x.Position).Select(x => new PCOAddOnViewModel(x, canCreate, itemIdentifier.ProjectIdentifier, navService, this, PageDialogService)).ToList());
                            item.MarkupItems.ReplaceRange(markups.Where(x => x.PCOItemClientId == item.ClientId).OrderBy(x => x.Position).Select(x => new PCOMarkupViewModel(x, canCreate, itemIdentifier.ProjectIdentifier, navService)).ToList());
                            item.CostItems.ReplaceRange(costs.Where(x => x.PCOItemClientId == item.ClientId).OrderBy(x => x.Position).Select(x => new PCOCostViewModel(x, canCreate, itemIdentifier.ProjectIdentifier, navService, this, PageDialogService)).ToList());
                        }

                        return vm;
                    }

                    // Reached when the read returns null, which the type test above rejects.
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        ///<inheritdoc cref="IUpdatePCOCalculatesService.CalculateAddOn(PCOAddOn, List{PCOCost}, List{PCOMarkup})"/>
        public void CalculateAddOn(PCOAddOn addOn, List<PCOCost> costs, List<PCOMarkup> markups)
        {
            // Passes straight through to PCOHelper; the add-on is computed from the cost and
            // markup lists the caller supplies, not from anything this service reads.
            PCOHelper.CalculateAddOn(addOn, costs, markups);
        }

        /// <inheritdoc />
        public async Task UpdatePCO(PCO pco, PCOView pcoView, ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {
            // A null PCO is a silent no-op: nothing is stored, no push starts and no event is
            // raised.
            if (pco is null)
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // MarkForSending runs before Upsert so that whatever state it sets is part of
                    // the stored row before the push starts; marking after the write would leave
                    // the stored row without it.
                    pco.MarkForSending();
                    await PCORepository.Upsert(pco, linkedCts.Token).ConfigureAwait(false);

                    // The PCOView is optional and is stored exactly as passed, without
                    // MarkForSending; only the PCO row is marked.
                    if (pcoView is PCOView)
                    {
                        await PCOViewRepository.Upsert(pcoView, linkedCts.Token).ConfigureAwait(false);
                    }

                    // start sync
                    ProjectItemIdentifier identifier = new ProjectItemIdentifier()
                    {
                        ProjectIdentifier = projectIdentifier,
                        ItemClientId = pco.ClientId,
                        ItemEntityType = WorkItemEntityType.PCO
                    };

                    // Reached only after the writes succeed; if an Upsert throws, control goes to
                    // the catch and neither the push nor the event happens, and the caller sees no
                    // error.
                    SyncManager.StartBackgroundPush(true);

                    // This overload carries only the PCO client id, unlike the item-level
                    // overloads used further down, so subscribers know the header changed but not
                    // which child.
                    EventAggregator.GetEvent<PCOUpdateEvent>()
                        .Publish(new ChangePostStateChanged(pco.ClientId, true));
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <inheritdoc />
        public async Task CreatePCO(PCOView pcoView, ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {
            // A null view is a silent no-op.
            if (pcoView is null)
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // The PCO row is mapped from the view with TeamMapper and created first,
                    // without MarkForSending; only the view is marked before its own Create.
                    PCO pco = TeamMapper.Instance.Map<PCO>(pcoView);
                    await PCORepository.Create(pco, linkedCts.Token).ConfigureAwait(false);

                    pcoView.MarkForSending();
                    await PCOViewRepository.Create(pcoView, linkedCts.Token).ConfigureAwait(false);

                    ProjectItemIdentifier identifier = new ProjectItemIdentifier()
                    {
                        ProjectIdentifier = projectIdentifier,
                        ItemClientId = pcoView.ClientId,
                        ItemEntityType = WorkItemEntityType.PCO
                    };

                    // The push starts only after both Create calls have returned; a failure in
                    // either skips the push and the event.
                    SyncManager.StartBackgroundPush(true);

                    // Creation raises PostProjectItemEvent with the project-level identifier
                    // rather than a PCO-specific event, so listeners keyed on project items see
                    // the new PCO.
                    EventAggregator.GetEvent<PostProjectItemEvent>()
                             .Publish(new ProjectItemPostStateChanged(false, false, identifier));
                }
                catch
                {
                    // ignored
                }
            }
        }
        /// <inheritdoc />
        public async Task CreatePCOItem(PCOItem pcoItem, ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {
            // A null item is a silent no-op.
            if (pcoItem is null)
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Marked before Create so the stored row already carries the state
                    // MarkForSending sets when the push begins.
                    pcoItem.MarkForSending();
                    await PCOItemRepository.Create(pcoItem, linkedCts.Token).ConfigureAwait(false);

                    // start sync
                    ProjectItemIdentifier identifier = new ProjectItemIdentifier()
                    {
                        ProjectIdentifier = projectIdentifier,
                        ItemClientId = pcoItem.PCOId,
                        ItemEntityType = WorkItemEntityType.PCO
                    };

                    SyncManager.StartBackgroundPush(true);

                    // Keyed by the parent PCO id and the new item's client id with type Item.
                    // Creates raise PCOPostEvent, while the update methods raise PCOUpdateEvent
                    // and removals raise PCODeleteEvent.
                    EventAggregator.GetEvent<PCOPostEvent>()
                        .Publish(new ChangePostStateChanged(pcoItem.PCOId, pcoItem.ClientId, true, false, ChangeEventType.Item));
                }
                catch
                {
                    // ignored
                }
            }
        }
        /// <inheritdoc />
        public async Task UpdatePCOItem(PCOItem pcoItem, ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {

            if (pcoItem is null)
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // The stored version is read before Upsert overwrites it; reading afterwards
                    // would return the new values, and the totals adjustment would compare the
                    // item with itself.
                    PCOItem oldItem = await PCOItemRepository.ReadByClientId(pcoItem.ClientId, linkedCts.Token).ConfigureAwait(false);

                    pcoItem.MarkForSending();
                    await PCOItemRepository.Upsert(pcoItem, linkedCts.Token).ConfigureAwait(false);

                    // A null old item means no row existed under that client id, so the Upsert
                    // inserted it and the totals are left as they were for this call.
                    if (oldItem is PCOItem)
                    {
                        // update the totals
                        await PCOHelper.UpdatePCOItemInTotals(pcoItem, oldItem, linkedCts.Token).ConfigureAwait(false);
                    }

                    // start sync
                    ProjectItemIdentifier identifier = new ProjectItemIdentifier()
                    {
                        ProjectIdentifier = projectIdentifier,
                        ItemClientId = pcoItem.PCOId,
                        ItemEntityType = WorkItemEntityType.PCO
                    };

                    SyncManager.StartBackgroundPush(true);

                    EventAggregator.GetEvent<PCOUpdateEvent>()
                        .Publish(new ChangePostStateChanged(pcoItem.PCOId, pcoItem.ClientId, true, false, ChangeEventType.Item));
                }
                catch
                {
                    // ignored
                }
            }
        }
        /// <inheritdoc />
        public async Task CreatePCOCost(PCOCost pcoCost, ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {
            // A null cost is a silent no-op.
            if (pcoCost is null)
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Costs carry both PCOId and PCOItemId, and the event below passes both so a
                    // listener can locate the item the new cost belongs to.
                    pcoCost.MarkForSending();
                    await PCOCostRepository.Create(pcoCost, linkedCts.Token).ConfigureAwait(false);

                    // start sync
                    ProjectItemIdentifier identifier = new ProjectItemIdentifier()
                    {
                        ProjectIdentifier = projectIdentifier,
                        ItemClientId = pcoCost.PCOId,
                        ItemEntityType = WorkItemEntityType.PCO
                    };

                    SyncManager.StartBackgroundPush(true);

                    EventAggregator.GetEvent<PCOPostEvent>()
                        .Publish(new ChangePostStateChanged(pcoCost.PCOId, pcoCost.PCOItemId, pcoCost.ClientId, true, false, ChangeEventType.Cost));
                }
                catch
                {
                    // ignored
                }
            }
        }
        /// <inheritdoc />
        public async Task UpdatePCOCost(PCOCost pcoCost, PCOCost oldPCOCost, ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {
            // A null cost is a silent no-op.
            if (pcoCost is null)
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    pcoCost.MarkForSending();
                    // Upsert overwrites the stored cost with the passed one after it has been
                    // marked for sending.
                    await PCOCostRepository.Upsert(pcoCost, linkedCts.Token).ConfigureAwait(false);

                    // start sync
                    ProjectItemIdentifier identifier = new ProjectItemIdentifier()
                    {
                        ProjectIdentifier = projectIdentifier,
                        ItemClientId = pcoCost.PCOId,
                        ItemEntityType = WorkItemEntityType.PCO
                    };

                    SyncManager.StartBackgroundPush(true);

                    // The event type Cost tells subscribers which of the item's child collections
                    // changed.
                    EventAggregator.GetEvent<PCOUpdateEvent>()
                        .Publish(new ChangePostStateChanged(pcoCost.PCOId, pcoCost.PCOItemId, pcoCost.ClientId, true, false, ChangeEventType.Cost));
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <inheritdoc />
        public async Task UpdatePCOAddOn(PCOAddOn pcoAddOn, PCOAddOn oldPCOAddOn, ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {
            // A null add-on is a silent no-op.
            if (pcoAddOn is null)
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    pcoAddOn.MarkForSending();
                    await PCOAddOnRepository.Upsert(pcoAddOn, linkedCts.Token).ConfigureAwait(false);

                    // start sync
                    ProjectItemIdentifier identifier = new ProjectItemIdentifier()
                    {
                        ProjectIdentifier = projectIdentifier,
                        ItemClientId = pcoAddOn.PCOId,
                        ItemEntityType = WorkItemEntityType.PCO
                    };

                    SyncManager.StartBackgroundPush(true);

                    // The PCO, item and add-on ids together locate the changed add-on inside the
                    // tree that BuildPCOViewModel builds.
                    EventAggregator.GetEvent<PCOUpdateEvent>()
                        .Publish(new ChangePostStateChanged(pcoAddOn.PCOId, pcoAddOn.PCOItemId, pcoAddOn.ClientId, true, false, ChangeEventType.AddOn));
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <inheritdoc />
        public async Task<PCO> GetPCO(ProjectItemIdentifier itemIdentifier, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Any exception, including cancellation of either token, becomes a null
                    // result, the same value returned when no row exists.
                    return await PCORepository.Read(itemIdentifier.ItemClientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Looks the PCO up by its Id, whereas GetPCOByClientId looks it up by client id; both
        /// return null on failure.
        /// </summary>
        public async Task<PCO> GetPCOById(Guid pcoId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await PCORepository.GetPCOById(pcoId, linkedCts.Token).ConfigureAwait(false);
                }
                catch
                {
                    return null;
                }
            }
        }

        public async Task<PCO> GetPCOByClientId(Guid clientId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await PCORepository.GetPCOByClientId(clientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Reads the view by client id; TransferToERP pairs it with GetPCOByClientId for the same
        /// id.
        /// </summary>
        public async Task<PCOView> GetPCOViewByClientId(Guid clientId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await PCOViewRepository.Read(clientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <inheritdoc />
        public async Task<PCOItem> GetPCOItem(Guid PCOItemId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Returns null both for a missing row and for a failed read.
                    return await PCOItemRepository.ReadByClientId(PCOItemId, linkedCts.Token).ConfigureAwait(false);
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <inheritdoc />
        public async Task CreatePCOAddOn(PCOAddOn pcoAddOn, ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {
            // A null add-on is a silent no-op.
            if (pcoAddOn is null)
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    pcoAddOn.MarkForSending();
                    await PCOAddOnRepository.Create(pcoAddOn, linkedCts.Token).ConfigureAwait(false);

                    // start sync
                    ProjectItemIdentifier identifier = new ProjectItemIdentifier()
                    {
                        ProjectIdentifier = projectIdentifier,
                        ItemClientId = pcoAddOn.PCOId,
                        ItemEntityType = WorkItemEntityType.PCO
                    };

                    SyncManager.StartBackgroundPush(true);

                    // Creates raise PCOPostEvent with type AddOn, keyed by PCO, item and add-on
                    // client ids.
                    EventAggregator.GetEvent<PCOPostEvent>()
                        .Publish(new ChangePostStateChanged(pcoAddOn.PCOId, pcoAddOn.PCOItemId, pcoAddOn.ClientId, true, false, ChangeEventType.AddOn));
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <inheritdoc />
        public async Task UpdatePCOMarkup(PCOMarkup pcoMarkup, ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {

            // A null markup is a silent no-op.
            if (pcoMarkup is null)
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    pcoMarkup.MarkForSending();
                    await PCOMarkupRepository.Upsert(pcoMarkup, linkedCts.Token).ConfigureAwait(false);

                    // start sync
                    ProjectItemIdentifier identifier = new ProjectItemIdentifier()
                    {
                        ProjectIdentifier = projectIdentifier,
                        ItemClientId = pcoMarkup.PCOId,
                        ItemEntityType = WorkItemEntityType.PCO
                    };

                    SyncManager.StartBackgroundPush(true);

                    // The event type Markup tells subscribers which of the item's child
                    // collections changed.
                    EventAggregator.GetEvent<PCOUpdateEvent>()
                        .Publish(new ChangePostStateChanged(pcoMarkup.PCOId, pcoMarkup.PCOItemId, pcoMarkup.ClientId, true, false, ChangeEventType.Markup));
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Returns null both when the project has no settings row and when the read throws.
        /// </summary>
        public async Task<PCOProjectSettings> GetPCOProjectSettings(int projectId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    PCOProjectSettings settings = await PCOProjectSettingsRepository.GetPCOProjectSettingsForProject(projectId, linkedCts.Token).ConfigureAwait(false);
                    return settings;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <inheritdoc />
        public async Task<PCOCost> GetCostById(Guid costId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Null for a missing cost or a failed read.
                    PCOCost cost = await PCOCostRepository.ReadByClientId(costId, linkedCts.Token).ConfigureAwait(false);
                    return cost;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <inheritdoc />
        public async Task<PCOAddOn> GetAddOnById(Guid addOnId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Null for a missing add-on or a failed read.
                    PCOAddOn cost = await PCOAddOnRepository.ReadByClientId(addOnId, linkedCts.Token).ConfigureAwait(false);
                    return cost;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <inheritdoc />
        public async Task<PCOMarkup> GetMarkupById(Guid markupId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Null for a missing markup or a failed read.
                    return await PCOMarkupRepository.ReadByClientId(markupId, linkedCts.Token).ConfigureAwait(false);
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <inheritdoc />
        public async Task RemovePCO(PCOView pcoView, CancellationToken token = default)
        {
            // A null view is a silent no-op.
            if (pcoView is null)
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // An empty Id takes a local-only delete with no push. A row with an Id is
                    // kept, marked for deletion and written back, and then a push is started.
                    if (pcoView.Id == Guid.Empty)
                    {
                        await PCOViewRepository.Delete(pcoView, linkedCts.Token).ConfigureAwait(false);
                    }
                    else
                    {
                        // SignalRMessageId is cleared before MarkForDeletion and the Upsert, so
                        // the stored deletion row carries no message id.
                        pcoView.SignalRMessageId = null;
                        pcoView.MarkForDeletion();
                        await PCOViewRepository.Upsert(pcoView, linkedCts.Token).ConfigureAwait(false);

                        SyncManager.StartBackgroundPush(true);
                    }

                    // Published on both branches, keyed by the view's client id with type PCO.
                    EventAggregator.GetEvent<PCODeleteEvent>()
                        .Publish(new ChangePostStateChanged(pcoView.ClientId, true, false, ChangeEventType.PCO));
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <inheritdoc />
        public async Task RemovePCOItem(PCOItem pcoItem, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Works on the stored copy read by client id rather than the passed object, so
                    // unsaved edits on the passed item are not part of what is marked or deleted.
                    PCOItem item = await PCOItemRepository.ReadByClientId(pcoItem.ClientId, linkedCts.Token).ConfigureAwait(false);
                    // Same rule as RemovePCO: an empty Id is deleted locally with no push,
                    // otherwise the row is marked for deletion, upserted and pushed.
                    if (item.Id == Guid.Empty)
                    {
                        await PCOItemRepository.Delete(item, linkedCts.Token).ConfigureAwait(false);
                    }
                    else
                    {
                        item.MarkForDeletion();
                        await PCOItemRepository.Upsert(item, linkedCts.Token).ConfigureAwait(false);

                        SyncManager.StartBackgroundPush(true);
                    }

                    // The event id falls back to the client id when Id is empty, which is always
                    // the case on the local-delete branch above; on the other branch it is the
                    // non-empty Id.
                    var itemId = item.Id != Guid.Empty ? item.Id : item.ClientId;
                    EventAggregator.GetEvent<PCODeleteEvent>()
                        .Publish(new ChangePostStateChanged(item.PCOId, itemId, true, false, ChangeEventType.Item));
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <inheritdoc />
        public async Task RemovePCOCost(PCOCost pcoCost, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // The stored cost is the one that is marked or deleted, not the passed
                    // instance.
                    PCOCost dbCost = await PCOCostRepository.ReadByClientId(pcoCost.ClientId, linkedCts.Token).ConfigureAwait(false);
                    // A cost with no stored row returns early, without a push or an event.
                    if (dbCost is null)
                    {
                        return;
                    }

                    // An empty Id means a local delete with no push; otherwise the row is marked
                    // for deletion, upserted and pushed.
                    if (dbCost.Id == Guid.Empty)
                    {
                        await PCOCostRepository.Delete(dbCost, linkedCts.Token).ConfigureAwait(false);
                    }
                    else
                    {
                        dbCost.MarkForDeletion();
                        await PCOCostRepository.Upsert(dbCost, linkedCts.Token).ConfigureAwait(false);

                        SyncManager.StartBackgroundPush(true);
                    }

                    // Example: a cost with an empty Id reports its ClientId in the event, one with
                    // a non-empty Id reports that Id.
                    var id = dbCost.Id != Guid.Empty ? dbCost.Id : dbCost.ClientId;
                    EventAggregator.GetEvent<PCODeleteEvent>()
                        .Publish(new ChangePostStateChanged(dbCost.PCOId, dbCost.PCOItemId, id, true, false, ChangeEventType.Cost));
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <inheritdoc />
        public async Task RemovePCOAddOn(PCOAddOn pcoAddOn, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // The stored add-on is read first to decide between a local delete and a
                    // marked deletion.
                    PCOAddOn dbAddOn = await PCOAddOnRepository.ReadByClientId(pcoAddOn.ClientId, linkedCts.Token).ConfigureAwait(false);
                    // An add-on with no stored row returns early, without a push or an event.
                    if (dbAddOn is null)
                    {
                        return;
                    }

                    if (dbAddOn.Id == Guid.Empty)
                    {
                        await PCOAddOnRepository.Delete(pcoAddOn, linkedCts.Token).ConfigureAwait(false);
                    }
                    else
                    {
                        // Marked, upserted and pushed in the same order as the other removals.
                        dbAddOn.MarkForDeletion();
                        await PCOAddOnRepository.Upsert(dbAddOn, linkedCts.Token).ConfigureAwait(false);

                        SyncManager.StartBackgroundPush(true);
                    }

                    var id = dbAddOn.Id != Guid.Empty ? dbAddOn.Id : dbAddOn.ClientId;
                    // Like the cost removal, the event carries the PCO and item ids and the Id,
                    // falling back to the client id when the Id is empty.
                    EventAggregator.GetEvent<PCODeleteEvent>()
                        .Publish(new ChangePostStateChanged(dbAddOn.PCOId, dbAddOn.PCOItemId, id, true, false, ChangeEventType.AddOn));
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Failure gives an empty list rather than null, so callers can enumerate the result
        /// without a null check; GetHistory behaves the same way.
        /// </summary>
        public async Task<List<PCOComment>> GetComments(Guid pcoId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await PCOCommentRepository.ReadPCOCommentsByPCOId(pcoId, linkedCts.Token).ConfigureAwait(false);
                }
                catch
                {
                    return new List<PCOComment>();
                }
            }
        }

        /// <summary>
        /// Reads one comment by id and returns null on failure.
        /// </summary>
        public async Task<PCOComment> GeCommentById(Guid commentId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await PCOCommentRepository.Read(commentId, linkedCts.Token).ConfigureAwait(false);
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Comments are marked, stored and pushed, but no event is published here or in
        /// UpdateComment, unlike the PCO child writes.
        /// </summary>
        public async Task CreateComment(PCOComment comment, CancellationToken token = default)
        {
            if (comment is null)
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    comment.MarkForSending();
                    await PCOCommentRepository.Create(comment, linkedCts.Token).ConfigureAwait(false);

                    SyncManager.StartBackgroundPush(true);
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Same path as CreateComment, but through Upsert, so an existing row with the same key is
        /// overwritten.
        /// </summary>
        public async Task UpdateComment(PCOComment comment, CancellationToken token = default)
        {
            if (comment is null)
            {
                return;
            }

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    comment.MarkForSending();
                    await PCOCommentRepository.Upsert(comment, linkedCts.Token).ConfigureAwait(false);

                    SyncManager.StartBackgroundPush(true);
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Removes a comment by client id using the same local-delete or mark-for-deletion rule as
        /// the other removals, then publishes PCODeleteEvent with type Comment on both branches.
        /// </summary>
        public async Task RemoveComment(Guid clientId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    PCOComment comment = await PCOCommentRepository.Read(clientId, linkedCts.Token).ConfigureAwait(false);
                    if (comment.Id == Guid.Empty)
                    {
                        await PCOCommentRepository.Delete(comment, linkedCts.Token).ConfigureAwait(false);
                    }
                    else
                    {
                        comment.MarkForDeletion();
                        await PCOCommentRepository.Upsert(comment, linkedCts.Token).ConfigureAwait(false);

                        SyncManager.StartBackgroundPush(true);
                    }

                    EventAggregator.GetEvent<PCODeleteEvent>()
                        .Publish(new ChangePostStateChanged(comment.PCOId, comment.ClientId, true, false, ChangeEventType.Comment));
                }
                catch
                {
                    // ignored
                }
            }
        }

        public async Task<List<PCOHistory>> GetHistory(Guid pcoId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await PCOHistoryRepository.ReadPCOHistoryByPCOId(pcoId, linkedCts.Token).ConfigureAwait(false);
                }
                catch
                {
                    return new List<PCOHistory>();
                }
            }
        }

        /// <summary>
        /// Fetches the server's history for one PCO and merges it into the local history rows.
        /// Unlike most methods here, failures are not caught, so exceptions from the request, read
        /// or merge reach the caller once the finally block has run.
        /// </summary>
        public async Task PullHistory(ProjectIdentifier projectIdentifier, Guid pcoId, CancellationToken token = default)
        {
            try
            {
                // The wait takes no token, so a queued pull keeps waiting even after its token is
                // cancelled, and pulls for different PCOs are serialized too.
                await historyPullLock.WaitAsync();
                
                // get history details from server
                string requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"Change/ChangeOrders/{pcoId}/History");
                // Uses the caller's token directly rather than one linked with the service's
                // Token, so cancelling Token does not stop this request or the reads below.
                MobileResponse<PcoHistoryDto> response = await RestService.Get<MobileResponse<PcoHistoryDto>>(requestUri, token).ConfigureAwait(false);
                PcoHistoryDto result = response?.Result;
                // A missing response or result ends the pull without touching local rows; the
                // finally block still releases the semaphore.
                if (result is null)
                {
                    Logger.Log($"Not merging results from History fetch for PCO {pcoId} since exception was thrown");
                    return;
                }
                
                List<PCOHistory> remoteHistory = new List<PCOHistory>();
                // A null HistoryLog leaves remoteHistory empty, and the merge below still runs
                // with that empty list.
                if (result.HistoryLog != null)
                {
                    remoteHistory.AddRange(result.HistoryLog.Select(x => TeamMapper.Instance.Map<PCOHistory>(x)));
                }
                
                // Local rows are read only after the remote call returns, so the merge sees the
                // local state as of that moment.
                List<PCOHistory> localHistory = await PCOHistoryRepository.ReadPCOHistoryByPCOId(pcoId, token).ConfigureAwait(false);

                // The repository performs the merge and returns a text summary, which is only
                // written to the log.
                string mergeResult = await PCOHistoryRepository.SimpleMergePerformant(localHistory, remoteHistory, token).ConfigureAwait(false);
                Logger.Log(mergeResult);
            }
            finally
            {
                // Runs on every exit from the try, including the early return above, so the next
                // waiting pull can proceed.
                historyPullLock.Release();
            }
            
        }

        /// <summary>
        /// Case-insensitive comparison through ToLower on both sides, so a source that differs from
        /// PCOConstants.Team only in letter case still matches; null or empty always yields false.
        /// </summary>
        public bool IsManagedByTeam(string pcoSource)
        {
            return !string.IsNullOrEmpty(pcoSource) && pcoSource.ToLower() == PCOConstants.Team.ToLower();
        }

        /// <summary>
        /// Gets a PCO Total row from the database based off of the given PCO Client Id
        /// </summary>
        /// <param name="pcoId">The PCO client id to be used in look up</param>
        /// <param name="token">The optional cancellation token to cancel the async task. If not provided a default token will be used</param>
        /// <returns>The PCO total if it exists. Null if not found</returns>
        public async Task<PCOTotal> GetTotalByPCOId(Guid pcoId, CancellationToken token = default)
        {
            // Cancellation of either token or any read failure returns null, the same as a missing
            // totals row.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    PCOTotal totals = await PCOTotalRepository.ReadPCOTotalsByPCOId(pcoId, linkedCts.Token).ConfigureAwait(false);
                    return totals;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Posts a transfer request for one PCO and, on success, switches both local rows to the
        /// ERP source. Returns true only when the server answered without an error; a missing view
        /// or PCO returns false before any request is sent.
        /// </summary>
        public async Task<bool> TransferToERP(ProjectIdentifier projectIdentifier, Guid pcoClientId, CancellationToken token = default)
        {
            bool isSuccessful = false;
            try
            {
                PCOView pcoView = await GetPCOViewByClientId(pcoClientId, token).ConfigureAwait(false);
                PCO pco = await GetPCOByClientId(pcoClientId, token).ConfigureAwait(false);
                if (pcoView is null || pco is null)
                {
                    return false;
                }
                
                // The endpoint is built from the PCO's Id, while the lookups above use the client
                // id.
                string requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"Change/ChangeOrders/{pco.Id}/TransferToERP");

                // Sends a null body; the PCO is identified only by the id in the path.
                MobileResponse<object> result = await RestService.Post<object, MobileResponse<object>>(requestUri, null, token).ConfigureAwait(false);
                // A null result counts as a failed transfer. Only ServerErrorException is caught
                // below, so other failures propagate to the caller.
                if (result != null && !result.HasError)
                {
                    isSuccessful = true;
                    // Both rows are switched together; the next BuildPCOViewModel passes this
                    // value to IsManagedByTeam, which decides canCreate.
                    pcoView.Source = PCOConstants.ERP;
                    pco.Source = PCOConstants.ERP;
                    // These writes have no MarkForSending call and start no push, unlike the
                    // update methods above.
                    await PCOViewRepository.Upsert(pcoView, token);
                    await PCORepository.Upsert(pco, token);
                    
                    // Publishes the PCOCoreData key so subscribers of ChangeSyncSuccessfulEvent
                    // can react to the change.
                    EventAggregator.GetEvent<ChangeSyncSuccessfulEvent>().Publish(ChangeSyncKey.PCOCoreData);
                }

            }
            catch (ServerErrorException e)
            {
                // Logged and tracked, then false is returned, since isSuccessful is still false at
                // this point.
                Logger.Log($"Exception transfering PCO Client Id {pcoClientId} to ERP: {e.Message}");
                Telemetry.TrackException("TransferToERP", e, new Dictionary<string, string>());
            }

            return isSuccessful;
        }

        /// <summary>
        /// Applies new positions to the add-ons of one item from (position, client id) pairs. Pairs
        /// whose client id is not among the item's add-ons are skipped, and a repeated client id
        /// keeps the last position given. Example: pairs (0, B) and (1, A) set B.Position to 0 and
        /// A.Position to 1.
        /// </summary>
        public async Task UpdatePCOAddOnOrder(List<KeyValuePair<int, Guid>> addOnPairs, Guid itemId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    bool anyUpdated = false;
                    List<PCOAddOn> addOns = await PCOAddOnRepository.ReadPCOAddOnsByPCOItemId(itemId, linkedCts.Token).ConfigureAwait(false);
                    PCOItem item = await PCOItemRepository.ReadByClientId(itemId, linkedCts.Token).ConfigureAwait(false);
                    foreach (KeyValuePair<int, Guid> addOnKeyValue in addOnPairs)
                    {
                        // Linear search per pair, so the cost grows with pairs times add-ons.
                        PCOAddOn addOnToUpdate = addOns.FirstOrDefault(x => x.ClientId == addOnKeyValue.Value);
                        if (addOnToUpdate != null)
                        {
                            addOnToUpdate.Position = addOnKeyValue.Key;
                            anyUpdated = true;
                        }
                    }

                    // Nothing is written when no pair matched. Otherwise the item is flagged and
                    // stored first, then every add-on of the item, changed or not, is written back
                    // in one UpsertAll and a push is started.
                    if (anyUpdated)
                    {
                        item.PendingAddOnReorderSync = true;
                        await PCOItemRepository.Upsert(item, linkedCts.Token).ConfigureAwait(false);
                        await PCOAddOnRepository.UpsertAll(addOns, linkedCts.Token).ConfigureAwait(false);
                        SyncManager.StartBackgroundPush(true);
                    }
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Same steps as UpdatePCOAddOnOrder, for the costs of one item: unmatched client ids are
        /// skipped, a repeated client id keeps its last position, and nothing is written unless at
        /// least one pair matched.
        /// </summary>
        public async Task UpdatePCOCostOrder(List<KeyValuePair<int, Guid>> pcoCostPairs, Guid itemId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    bool anyUpdated = false;
                    List<PCOCost> costs = await PCOCostRepository.ReadPCOCostsByPCOItemId(itemId, linkedCts.Token).ConfigureAwait(false);
                    PCOItem item = await PCOItemRepository.ReadByClientId(itemId, linkedCts.Token).ConfigureAwait(false);
                    foreach (KeyValuePair<int, Guid> costKeyValue in pcoCostPairs)
                    {
                        PCOCost costToUpdate = costs.FirstOrDefault(x => x.ClientId == costKeyValue.Value);
                        if (costToUpdate != null)
                        {
                            costToUpdate.Position = costKeyValue.Key;
                            anyUpdated = true;
                        }
                    }

                    if (anyUpdated)
                    {
                        // The flag on the item records that the cost order is pending sync; it is
                        // stored before the costs themselves.
                        item.PendingCostReorderSync = true;
                        await PCOItemRepository.Upsert(item, linkedCts.Token).ConfigureAwait(false);
                        await PCOCostRepository.UpsertAll(costs, linkedCts.Token).ConfigureAwait(false);
                        SyncManager.StartBackgroundPush(true);
                    }
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Same steps as the add-on and cost reorders, for the markups of one item.
        /// </summary>
        public async Task UpdatePCOMarkupOrder(List<KeyValuePair<int, Guid>> pcoMarkupPairs, Guid itemId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    bool anyUpdated = false;
                    List<PCOMarkup> markups = await PCOMarkupRepository.ReadPCOMarkupsByPCOItemId(itemId, linkedCts.Token).ConfigureAwait(false);
                    PCOItem item = await PCOItemRepository.ReadByClientId(itemId, linkedCts.Token).ConfigureAwait(false);
                    foreach (KeyValuePair<int, Guid> costKeyValue in pcoMarkupPairs)
                    {
                        PCOMarkup markupsToUpdate = markups.FirstOrDefault(x => x.ClientId == costKeyValue.Value);
                        if (markupsToUpdate != null)
                        {
                            markupsToUpdate.Position = costKeyValue.Key;
                            anyUpdated = true;
                        }
                    }

                    if (anyUpdated)
                    {
                        // Flags the item for markup reorder sync before all of the item's markups
                        // are written back in one call.
                        item.PendingMarkupReorderSync = true;
                        await PCOItemRepository.Upsert(item, linkedCts.Token).ConfigureAwait(false);
                        await PCOMarkupRepository.UpsertAll(markups, linkedCts.Token).ConfigureAwait(false);
                        SyncManager.StartBackgroundPush(true);
                    }
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Reports whether the project grants the standalone financials permission, read from the
        /// project's action authorization array.
        /// </summary>
        public async Task<bool> IsStandalone(int projectId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    Field.Models.Project project = await ProjectService.GetProject(projectId, linkedCts.Token).ConfigureAwait(false);
                    if (project is Field.Models.Project)
                    {
                        // The Count check guards the index: the array must hold more entries than
                        // the enum value, so a shorter array yields false instead of throwing.
                        return project.ActionAuthorizationArray.Count > (int)Field.Models.Enums.ProjectAuthorizationType.CanAccessProjectFinancialsStandalone && project.ActionAuthorizationArray[(int)Field.Models.Enums.ProjectAuthorizationType.CanAccessProjectFinancialsStandalone];
                    }
                    // A missing project counts as not standalone, as does any exception from the
                    // lookup.
                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }

        #endregion
    }
}
