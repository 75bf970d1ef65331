/*
 * Lists sync entities that are being pushed or have failed, and opens the related item when one is
 * tapped. Initialize fetches those entities from the sync manager, builds the associated work item
 * for each through the syncing entity service, keeps only the ones that have a work item, and
 * swaps them into the bound collection on the main thread. A tap looks for the one hosted module
 * that handles the entity's work item type and asks it to show the item's detail. When no module
 * handles the type, profile entities go to the profile edit page and all others do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Interfaces;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class CurrentlySyncingListViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        private ISyncingEntityService _syncingEntityService;
        private IHostedModuleService _hostedModuleService;
        private ICommand _navigateToEntityCommand;

        /// <summary>
        /// Unity sets these by property injection after the constructor runs, so they are not
        /// available inside the constructor.
        /// </summary>
        [Dependency]
        public ISyncingEntityService SyncingEntityService
        {
            get => _syncingEntityService;
            set => SetProperty(ref _syncingEntityService, value);
        }

        [Dependency]
        public IHostedModuleService HostedModuleService
        {
            get => _hostedModuleService;
            set => SetProperty(ref _hostedModuleService, value);
        }

        /// <summary>
        /// Getter-only so bindings keep the same instance; its contents are replaced, not the
        /// collection.
        /// </summary>
        public ObservableRangeCollection<SyncingEntityCellViewModel> SyncingEntities { get; } =
            new ObservableRangeCollection<SyncingEntityCellViewModel>();

        public ICommand NavigateToEntityCommand => _navigateToEntityCommand ??
                                                   (_navigateToEntityCommand =
                                                       new DelegateCommand<SyncingEntityCellViewModel>(async (cell) =>
                                                           await NavigateToSyncingEntity(cell)));

        public CurrentlySyncingListViewModel(INavigationService navigationService,
            ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }


        /// <summary>
        /// async void means navigation does not wait, so the page can appear before the list is
        /// filled.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            var entities = await SyncManager.GetAllCurrentlyPushingAndErroredEntities();
            var entityCells = new List<SyncingEntityCellViewModel>();

            foreach (var entity in entities)
            {
                // Work items are built one at a time; an entity whose work item comes back null is
                // left out of the list.
                var workItem = await SyncingEntityService.BuildAssociatedWorkItem(entity);
                if (workItem != null)
                {
                    var cell = new SyncingEntityCellViewModel(entity) {WorkItem = workItem};
                    entityCells.Add(cell);
                }
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                // A single ReplaceRange updates the bound list in one step, and it runs on the UI
                // thread because the work above may finish elsewhere.
                SyncingEntities.ReplaceRange(entityCells);
            });
        }

        public async Task NavigateToSyncingEntity(SyncingEntityCellViewModel syncingEntity)
        {
            // SingleOrDefault gives null when no module handles the type and throws when more than
            // one does.
            var module = HostedModuleService.GetModuleItems()
                .SingleOrDefault(m => m.WorkItemTypes.Contains(syncingEntity.SyncingEntity.WorkItemType));

            if (module != null)
            {
                var workItemIdentifier = new ProjectItemIdentifier
                {
                    ItemEntityType = syncingEntity.SyncingEntity.WorkItemType,
                    ProjectIdentifier = new ProjectIdentifier(syncingEntity.WorkItem)
                };

                // EntityId may be a numeric id or a Guid. For "42", ItemId becomes 42 and
                // ItemClientId takes the entity's client id, or Guid.Empty when that is null. A
                // Guid string replaces ItemClientId instead, and a value matching neither leaves
                // only the type and project set.
                if (long.TryParse(syncingEntity.WorkItem.EntityId, out var longItemId))
                {
                    workItemIdentifier.ItemId = longItemId;
                    workItemIdentifier.ItemClientId = syncingEntity.SyncingEntity.WorkItemClientId ?? Guid.Empty;
                }

                if (Guid.TryParse(syncingEntity.WorkItem.EntityId, out var guidItemId))
                {
                    workItemIdentifier.ItemClientId = guidItemId;
                }

                await module.NavigateToWorkItemDetail(workItemIdentifier, TeamNavigationService.PrismNavigationService,
                    true);
            }
            else
            {
                // Fallback for entities with no owning module; only Profile leads anywhere.
                switch (syncingEntity.SyncingEntity.EntityType)
                {
                    case SyncableEntityType.Profile:

                        await TeamNavigationService.NavigateToProfileEditPage();
                        break;

                    default:
                        break;
                }
            }
        }
    }
}
