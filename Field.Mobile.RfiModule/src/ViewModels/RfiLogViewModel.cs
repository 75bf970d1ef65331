/*
 * Backs the RFI log page for one project. It loads the project's RFIs in the saved sort order,
 * narrows them by subject text, and keeps the list cells current as syncs, posts, failures and
 * deletions are reported through event subscriptions. Initialize reads the project identifier and
 * restores the saved sort and the create permission. If the navigation guard does not redirect, it
 * starts background fetches and the first list load. The overrides give the base list class its
 * data loading, subject filtering, cell creation, change detection and entity-to-cell matching.
 * These all read the shared ProjectIdentifier, CurrentSort, IsDescendingSort and Filter values.
 */
using Common.Helpers;
using Field.Mobile.Common.ViewModels.Controls;
using Prism.Navigation;
using System;
using System.Linq;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;
using System.Collections.Generic;
using Field.Models;
using Field.Mobile.Common.ViewModels;
using Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading.Tasks;
using Field.Models.Converters;
using Field.Mobile.RfiModule.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Strings.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.RfiModule.Extensions;
using Field.Models.PullQueryParams;
using System.Threading;
using Field.Mobile.Common;
using Field.Mobile.Common.Models;
using Field.Mobile.RfiModule.ViewModels.Controls;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Events;
using Prism.Commands;
using Prism.Events;

namespace Field.Mobile.RfiModule.ViewModels
{
    public class RfiLogViewModel : ItemListBaseViewModel<Rfi, RfiCell, IRfiNavigationService>, IPageLifeCycleAware
    {
        private IProjectService _projectService;
        /// <summary>
        /// Unity sets the properties marked Dependency after construction, so these services can't
        /// be used inside the constructor. Initialize and every later handler rely on them being
        /// set by then.
        /// </summary>
        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (!Equals(_projectService, value))
                {
                    _projectService = value;
                    RaisePropertyChanged(nameof(ProjectService));
                }
            }
        }

        private IRfiService _rfiService;
        [Dependency]
        public IRfiService RfiService
        {
            get => _rfiService;
            set
            {
                if (!Equals(_rfiService, value))
                {
                    _rfiService = value;
                    RaisePropertyChanged(nameof(RfiService));
                }
            }
        }

        private IRfiRoleService _roleService;
        [Dependency]
        public IRfiRoleService RoleService
        {
            get => _roleService;
            set
            {
                if (!Equals(_roleService, value))
                {
                    _roleService = value;
                    RaisePropertyChanged(nameof(RoleService));
                }
            }
        }

        private IConnectionService _connectionService;
        [Dependency]
        public IConnectionService ConnectionService
        {
            get => _connectionService;
            set
            {
                if (!Equals(_connectionService, value))
                {
                    _connectionService = value;
                    RaisePropertyChanged(nameof(ConnectionService));
                }
            }
        }

        private IListFilterService _filterService;
        [Dependency]
        public IListFilterService FilterService
        {
            get => _filterService;
            set
            {
                if (!Equals(_filterService, value))
                {
                    _filterService = value;
                    RaisePropertyChanged(nameof(FilterService));
                }
            }
        }

        private IListPageNavigationGuard _listPageNavigationGuard;
        [Dependency]
        public IListPageNavigationGuard ListPageNavigationGuard
        {
            get => _listPageNavigationGuard;
            set
            {
                if (!Equals(_listPageNavigationGuard, value))
                {
                    _listPageNavigationGuard = value;
                    RaisePropertyChanged(nameof(ListPageNavigationGuard));
                }
            }
        }

        private bool _isCreateRfiNavigationButtonVisible;
        /// <summary>
        /// Only SetInitialState changes this, using the result of the user's create-RFI role check
        /// on the main thread.
        /// </summary>
        public bool IsCreateRfiNavigationButtonVisible
        {
            get => _isCreateRfiNavigationButtonVisible;

            private set
            {
                if (_isCreateRfiNavigationButtonVisible != value)
                {
                    _isCreateRfiNavigationButtonVisible = value;
                    RaisePropertyChanged(nameof(IsCreateRfiNavigationButtonVisible));
                }
            }
        }

        private bool _hasErrorRfis;
        /// <summary>
        /// Written both by OnPostStateChanged, from the post state, and by GetCurrentItems, from
        /// the RFI service, so whichever runs last wins.
        /// </summary>
        public bool HasErrorRfis
        {
            get => _hasErrorRfis;
            set
            {
                if (_hasErrorRfis != value)
                {
                    _hasErrorRfis = value;
                    RaisePropertyChanged(nameof(HasErrorRfis));
                }
            }
        }

        /// <summary>
        /// Works as a latch against repeated taps. PushCreateEditFormModal clears it before opening
        /// the create form, and OnNavigatedTo and OnAppearing set it back to true.
        /// </summary>
        private bool _canCreateRfi = true;

        public bool CanCreateRfi
        {
            get => _canCreateRfi;
            set
            {
                if (_canCreateRfi != value)
                {
                    _canCreateRfi = value;
                    RaisePropertyChanged(nameof(CanCreateRfi));
                }
            }
        }

        private bool _newRfiCreated;
        /// <summary>
        /// NavigateToDetailAsync reads this. When it is true and _rfiIdentifier holds a non-empty
        /// client id, the stored identifier is used once and the flag is cleared.
        /// </summary>
        public bool NewRfiCreated
        {
            get => _newRfiCreated;
            set
            {
                if (_newRfiCreated != value)
                {
                    _newRfiCreated = value;
                    RaisePropertyChanged(nameof(NewRfiCreated));
                }
            }
        }

        private string _projectName;
        public string ProjectName
        {
            get => _projectName;
            set
            {
                if (!string.Equals(_projectName, value, StringComparison.Ordinal))
                {
                    _projectName = value;
                    RaisePropertyChanged(nameof(ProjectName));
                }
            }
        }
        private bool _isPickingSort;

        /// <summary>
        /// ChangeSortCommand sets this to true.
        /// </summary>
        public bool IsPickingSort
        {
            get => _isPickingSort;
            set
            {
                if (_isPickingSort != value)
                {
                    _isPickingSort = value;
                    RaisePropertyChanged(nameof(IsPickingSort));
                }
            }
        }

        /// <summary>
        /// Holds only until SetInitialState replaces it with the sort saved for this project's RFI
        /// list.
        /// </summary>
        private SortOption _currentSort = SortOption.subject;
        public SortOption CurrentSort
        {
            get => _currentSort;
            set
            {
                if (_currentSort != value)
                {
                    _currentSort = value;
                    RaisePropertyChanged(nameof(CurrentSort));
                }
            }
        }

        private bool _isDescendingSort = true;
        /// <summary>
        /// If the sort is Descending or Ascending
        /// </summary>
        public bool IsDescendingSort
        {
            get => _isDescendingSort;
            set
            {
                if (_isDescendingSort != value)
                {
                    _isDescendingSort = value;
                    RaisePropertyChanged(nameof(SaveCurrentNavigationParametersCommand));
                    RaisePropertyChanged(nameof(IsDescendingSort));
                }

            }
        }

        private bool _isListSyncing;
        // This allows us to track whether we are on the Rfi List, or the RfiDetail, and properly set the IsSyncing property associated with this view model.
        public bool IsListSyncing
        {
            get => _isListSyncing;
            set
            {
                if (_isListSyncing != value)
                {
                    _isListSyncing = value;
                    RaisePropertyChanged(nameof(IsListSyncing));
                }
            }
        }

        /// <summary>
        /// The current filter.
        /// </summary>
        private RfiListFilter _currentFilter;
        /// <summary>
        /// Reloaded from the filter service on every GetCurrentItems call. A null value means no
        /// filter, which is how IsFilterActive is derived.
        /// </summary>
        public RfiListFilter CurrentFilter
        {
            get => _currentFilter;
            set
            {
                if (!Equals(_currentFilter, value))
                {
                    _currentFilter = value;
                    RaisePropertyChanged(nameof(CurrentFilter));
                }
            }
        }

        private List<string> _currentTypeFilterDisplays;
        /// <summary>
        /// List equality is by reference. Each call to SetFilterDisplayStrings assigns a new list,
        /// so every call raises a change even when the contents are the same.
        /// </summary>
        public List<string> CurrentTypeFilterDisplays
        {
            get => _currentTypeFilterDisplays;
            set
            {
                if (!Equals(CurrentTypeFilterDisplays, value))
                {
                    _currentTypeFilterDisplays = value;
                    RaisePropertyChanged(nameof(CurrentTypeFilterDisplays));
                }
            }
        }

        private List<string> _currentOrganizationFilterDisplays;
        /// <summary>
        /// Like the type list, this is replaced with a fresh list on every filter refresh, so a
        /// change is raised each time.
        /// </summary>
        public List<string> CurrentOrganizationFilterDisplays
        {
            get => _currentOrganizationFilterDisplays;
            set
            {
                if (!Equals(CurrentOrganizationFilterDisplays, value))
                {
                    _currentOrganizationFilterDisplays = value;
                    RaisePropertyChanged(nameof(CurrentOrganizationFilterDisplays));
                }
            }
        }

        private ProjectIdentifier _projectIdentifier;

        /// <summary>
        /// Compared with the default equality comparer, so a new identifier equal by the type's own
        /// Equals raises no change.
        /// </summary>
        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set
            {
                if (!EqualityComparer<ProjectIdentifier>.Default.Equals(_projectIdentifier, value))
                {
                    _projectIdentifier = value;
                    RaisePropertyChanged(nameof(SaveCurrentNavigationParametersCommand));
                    RaisePropertyChanged(nameof(ProjectIdentifier));
                }

            }
        }
        #region AutoPull
        /// <summary>
        /// The identifier last used for detail navigation. It is reused in place of the tapped item
        /// while NewRfiCreated is set.
        /// </summary>
        private ProjectItemIdentifier _rfiIdentifier;
        #endregion

        private QuickNavigationFooterViewModel _quickNavFooterViewModel;
        /// <summary>
        /// Built once in the constructor and regenerated in place when a QuickNavChangedEvent
        /// arrives.
        /// </summary>
        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get => _quickNavFooterViewModel;

            set
            {
                if (!Equals(_quickNavFooterViewModel, value))
                {
                    _quickNavFooterViewModel = value;
                    RaisePropertyChanged(nameof(QuickNavFooterViewModel));
                }
            }
        }

        private Command _refreshRfiLogList;

        /// <summary>
        /// Bound to pull-to-refresh. It runs RefreshRfiLog, which skips the pull if an RFI sync is
        /// already running.
        /// </summary>
        public Command RefreshRfiLogList => _refreshRfiLogList ?? (_refreshRfiLogList = new Command(RefreshRfiLog));

        private DelegateCommand _actionCommand;
        /// <summary>
        /// Opens the create form, but only while CanCreateRfi is still true.
        /// </summary>
        public ICommand ActionCommand => _actionCommand ?? (_actionCommand = new DelegateCommand(async () => await PushCreateEditFormModal()));

        private ICommand _navigateToUnsentItemsCommand;
        public ICommand NavigateToUnsentItemsCommand => _navigateToUnsentItemsCommand ??
            (_navigateToUnsentItemsCommand = new Command(async () => await TeamNavigationService.PushCurrentlySyncingList()));

        private ICommand _saveCurrentNavigationParametersCommand;
        public ICommand SaveCurrentNavigationParametersCommand => _saveCurrentNavigationParametersCommand ??
            (_saveCurrentNavigationParametersCommand = new Command(SaveCurrentNavigationParameters));

        private ICommand _navigateToDetailCommand;

        /// <summary>
        /// Used to handle navigation to the Rfi detail page.
        /// </summary>
        public ICommand NavigateToDetailCommand
        {
            get => _navigateToDetailCommand;
            set
            {
                if (!Equals(_navigateToDetailCommand, value))
                {
                    _navigateToDetailCommand = value;
                    RaisePropertyChanged(nameof(NavigateToDetailCommand));
                }
            }
        }

        private ICommand _changeSortCommand;
        /// <summary>
        /// Only sets IsPickingSort to true. The chosen sort is applied later through SortCommand.
        /// </summary>
        public ICommand ChangeSortCommand => _changeSortCommand ?? (_changeSortCommand = new Command(() => IsPickingSort = true));

        private ICommand _sortCommand;
        /// <summary>
        /// Runs SortList, which saves the current sort and direction before reloading.
        /// </summary>
        public ICommand SortCommand => _sortCommand ?? (_sortCommand = new Command(SortList));

        private ICommand _changeFilterCommand;
        /// <summary>
        /// Opens the RFI filter page for this project. The list reloads on return when the
        /// navigation parameters carry FilterChanged.
        /// </summary>
        public ICommand ChangeFilterCommand => _changeFilterCommand ?? (_changeFilterCommand = new Command(GoToFilterPage));

        public RfiLogViewModel(
            INavigationService navigationService,
            IRfiNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            ICustomResourceStringService customResourceStringService,
            IAppSettingService appSettingService,
            IProjectService projectService,
            IHostedModuleService hostedModuleService
        )
            : base(
                  navigationService,
                  teamNavigationService,
                  eventAggregator,
                  navigationMenuViewModel,
                  logger,
                  true
            )
        {
            // The footer is created with Rfis as its active item, so the quick tabs mark this
            // page.
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(
                TeamNavigationService,
                customResourceStringService,
                appSettingService,
                projectService,
                hostedModuleService,
                ProjectNavigationItem.Rfis,
                null);
        }

        /// <summary>
        /// This is async void, so exceptions are not seen by the caller. The order matters. The
        /// project identifier has to be read before SetInitialState and the navigation guard, which
        /// both use it. If the guard navigates away, no background fetch, pull or list load is
        /// started.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            // The spinner shows only when a network connection is available, because that is the
            // only case where the background pull started below can fetch anything.
            IsFetchingData = ConnectionService.IsOnline();
            SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);

            // Because of ConfigureAwait(false), the rest of this method may run off the main
            // thread.
            await SetInitialState().ConfigureAwait(false);

            var hasNavigated = await ListPageNavigationGuard.TriggeredDuringStart(ProjectIdentifier, TeamNavigationService, this, WorkItemEntityType.Rfi);

            if (hasNavigated)
            {
                return;
            }

            ProjectService.StartBackgroundFetch(ProjectIdentifier);
            SyncManager.StartBackgroundPull<Rfi>(false, ProjectIdentifier);
            await UpdateListAsync("On Navigating To");
        }

        /// <summary>
        /// Loads the pending-send state, the saved sort, its direction and the create permission.
        /// The sort is stored as an int and cast back to SortOption here.
        /// </summary>
        private async Task SetInitialState()
        {
            var isSendingData = await SyncManager.CheckAnyPendingSendAndOnline();

            // These setters may run off the main thread. The notifications raised again inside the
            // main-thread block below let the view observe them there.
            CurrentSort = (SortOption)await FilterService.GetSortForList(ProjectIdentifier.ProjectId, WorkItemEntityType.Rfi);
            IsDescendingSort = await FilterService.IsDecendingSort(ProjectIdentifier.ProjectId, WorkItemEntityType.Rfi);
            var isCreateRfiNavigationButtonVisible = await RoleService.CheckIfUserHasCreateRfiRoleAsync(ProjectIdentifier.ProjectId);

            // Need to set these in main thread because they have subscribers in the view that load from the database
            // and need to be in the main thread
            Device.BeginInvokeOnMainThread(() =>
            {
                IsSendingData = isSendingData;
                RaisePropertyChanged(nameof(CurrentSort));
                RaisePropertyChanged(nameof(IsDescendingSort));
                IsCreateRfiNavigationButtonVisible = isCreateRfiNavigationButtonVisible;
            });
        }

        /// <summary>
        /// Re-enables the create action on every arrival. On a return to an existing page, it
        /// reloads only when the parameters carry RfiDeleted or FilterChanged. Any other return
        /// keeps the current list as it is.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            CanCreateRfi = true;

            if (!IsNewNavigation(parameters))
            {
                if (parameters.ContainsKey("RfiDeleted"))
                {
                    await UpdateListAsync("OnNavigatingTo, RfiDeleted");
                }
                else if (parameters.ContainsKey("FilterChanged"))
                {
                    await UpdateListAsync("OnNavigatingTo, FilterChanged");
                }
            }

            // Runs on every navigation to this page, new or returning.
            await TeamDialogService.AlertNewFeatures(TeamNavigationService);
        }

        /// <summary>
        /// Each subscription reloads the list, updates one item or refreshes the footer. Handlers
        /// that take a project identifier are checked against this page's project only where
        /// UpdateIfCurrentProject is used.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Only a sync finishing with the Whole key triggers a reload. Partial sync results are
            // ignored in TryUpdateFromSyncChange.
            subscriber.Subscribe<RfiSyncSuccessfulEvent, RfiSyncKey>(async s => await TryUpdateFromSyncChange(s));

            subscriber.Subscribe<PostAttachmentEvent>(async () => await UpdateListAsync("Post Attachments", false));

            subscriber.Subscribe<PostResponseEvent, ProjectItemIdentifier>(async x => await UpdateListAsync("Post Response"));
            subscriber.Subscribe<StartResponseEvent, ProjectItemIdentifier>(async x => await UpdateListAsync("Start Response"));
            subscriber.Subscribe<StartForwardEvent, ProjectItemIdentifier>(async x => await UpdateListAsync("Start Forward"));
            subscriber.Subscribe<StartMarkAnsweredEvent, ProjectItemIdentifier>(async x => await UpdateListAsync("Start MarkAnswered"));
            subscriber.Subscribe<StartSendEvent, ProjectItemIdentifier>(async x => await UpdateListAsync("Start Send"));
            // Keeps the list highlight in step with the item shown on the detail page.
            subscriber.Subscribe<ProjectItemDetailNavigatedToEvent, ProjectItemIdentifier>(async x => await UpdateCurrentItem(x));

            // A failed sync can remove the matching local RFI and its cell, as handled in
            // RemoveItem.
            subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>, SyncIdentifier<ProjectItemIdentifier>>(async x => await RemoveItem(x));

            subscriber.Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Rfis, null));
            // Delete notifications from other projects are dropped, so only this project's list
            // reloads.
            subscriber.Subscribe<DeleteEntityEvent, ProjectIdentifier>(x => UpdateIfCurrentProject(x, async () => await UpdateListAsync("Deleted Items")));
        }

        /// <summary>
        /// Runs the action only when the event's project identifier equals this page's identifier,
        /// and runs it on the calling thread.
        /// </summary>
        private void UpdateIfCurrentProject(ProjectIdentifier identifier, Action action)
        {
            if (identifier.Equals(ProjectIdentifier))
            {
                action();
            }
        }

        /// <summary>
        /// Does nothing when the failed item has no server id (zero) or the list is empty. Only
        /// SendError and Deleted failures are acted on, and every other key is ignored.
        /// </summary>
        private async Task RemoveItem(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            var itemIdentifier = syncIdentifier.Result;

            if (itemIdentifier.ItemId != default(long) &&
                ItemList != null &&
                ItemList.Any())
            {
                switch (syncIdentifier.Key)
                {
                    case FailedSyncKey.SendError:
                    case FailedSyncKey.Deleted:
                        // The cell is looked up by server id before the delete. The local RFI is
                        // deleted even if no cell matches.
                        var Item = ItemList.FirstOrDefault(x => x.Rfi.Id == itemIdentifier.ItemId);
                        await RfiService.DeleteRfi(syncIdentifier.Result).ConfigureAwait(false);
                        if (Item != null)
                        {
                            // The ConfigureAwait(false) above may leave this code off the main
                            // thread. ItemList is bound to the view, so the removal is marshalled
                            // back to the main thread.
                            Device.BeginInvokeOnMainThread(() => ItemList.Remove(Item));
                        }
                        break;
                }

            }

        }
        /// <summary>
        /// Fetches the full RFI for the identifier and passes it to the base SetCurrentItem with
        /// true.
        /// </summary>
        private async Task UpdateCurrentItem(ProjectItemIdentifier rfiIdentifier)
        {
            var current = await RfiService.GetExpandedRfiAsync(rfiIdentifier, Cts.Token);
            await SetCurrentItem(current, true);
        }

        private async Task PushCreateEditFormModal()
        {
            if (CanCreateRfi)
            {
                // Cleared before the await, so a second tap during navigation finds it false and
                // does nothing.
                CanCreateRfi = false;
                // The new request starts with an empty client id. Only the project identifier is
                // taken from this page.
                ProjectItemIdentifier rfiIdentifier = new ProjectItemIdentifier
                {
                    ItemClientId = Guid.Empty,
                    ProjectIdentifier = ProjectIdentifier
                };

                // Opens the form in Create mode. The empty client id marks the request as not yet
                // saved.
                await TeamNavigationService.PushCreateEditFormModal(
                    rfiIdentifier,
                    CreateEditMode.Create
                    );
            }
        }

        /// <summary>
        /// Only RFI sync changes are handled. A change without an Id covers the whole list, not a
        /// single item.
        /// </summary>
        protected override void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);

            if (syncStateChange.SyncType == typeof(Rfi))
            {
                if (syncStateChange.Id == null)
                {
                    // For a user-requested list sync, IsListSyncing follows IsFetchingData. For a
                    // background sync, it follows the sync's busy state.
                    IsListSyncing = syncStateChange.IsUserRequested ? IsFetchingData : syncStateChange.IsBusy;
                }

                // User-requested syncs drive only IsRequestedRefresh, and background syncs drive
                // only IsFetchingData. For example, a busy pull-to-refresh sets IsRequestedRefresh
                // to true and leaves IsFetchingData as it was.
                IsRequestedRefresh = syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsRequestedRefresh;

                IsFetchingData = !syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsFetchingData;
                SetFinishedState();
            }
        }
      
        /// <summary>
        /// This is async void, so a failed fetch is not seen by the caller. When the posted item
        /// has no server id yet (ItemId 0), it is fetched locally and added as a new item, with the
        /// auto-navigate flag passed on. Any other post state causes a full reload.
        /// </summary>
        protected override async void OnPostStateChanged(ProjectItemPostStateChanged postStateChanged)
        {
            base.OnPostStateChanged(postStateChanged);
            HasErrorRfis = postStateChanged.HasError;

            if (postStateChanged.IsPosting && postStateChanged.ProjectItemIdentifier.ItemId == default(long))
            {
                // To picks up the new item we need to change the nav to page 1, which is OnNewItemAdded
                // Otherwise we can remain on the current page
                var tempRfi = await RfiService.GetExpandedRfiAsync(postStateChanged.ProjectItemIdentifier, Cts.Token);

                // If the new item can't be found locally, nothing is added and the list is not
                // reloaded.
                if (tempRfi != null)
                {
                    OnNewItemAdded(tempRfi, postStateChanged.ShouldAutoNavigateTo);
                }
            }
            else
            {
                await UpdateListAsync("Post complete");
            }
        }

        protected override Type SyncingContentType => typeof(Rfi);

        /// <summary>
        /// If an RFI sync is already running, this clears the refresh indicator and returns without
        /// starting another pull. Otherwise it starts a user-requested pull and a forced project
        /// fetch, then reloads from what is stored locally now. A later RfiSyncSuccessfulEvent with
        /// the Whole key reloads the list again.
        /// </summary>
        private async void RefreshRfiLog()
        {
            if (SyncManager.IsSyncingItem<Rfi>())
            {
                IsRequestedRefresh = false;
                // no need to continue if already syncing
                return;
            }


            SyncManager.StartBackgroundPull<Rfi>(true, ProjectIdentifier);
            ProjectService.StartBackgroundFetch(ProjectIdentifier, true);
            await UpdateListAsync("Pull to refresh");
        }

        /// <summary>
        /// Partial sync keys are ignored, so the list is reloaded only once a whole RFI sync
        /// finishes.
        /// </summary>
        private async Task TryUpdateFromSyncChange(RfiSyncKey rfiSyncKey)
        {
            if (rfiSyncKey != RfiSyncKey.Whole)
            {
                return;
            }

            await UpdateListAsync("Rfi sync finished");
        }

        /// <summary>
        /// Refreshes the cell's pending-sync state on the thread pool without waiting for it. Then
        /// it reports a change when the update time differs, the new entity has an error or pending
        /// state, or the workflow state moved. For example, the same timestamp and state with
        /// nothing pending returns false, and the cell is kept as is.
        /// </summary>
        protected override bool DidItemUpdate(RfiCell viewModel, Rfi newEntity)
        {
            _ = Task.Run(viewModel.SetPendingSync);

            return viewModel.Rfi.UpdatedDateTime != newEntity.UpdatedDateTime
                || newEntity.HasErrorOrPending
                || viewModel.Rfi.WorkflowState != newEntity.WorkflowState;
        }

        /// <summary>
        /// Clears every cell before selecting one, so at most one cell stays highlighted. A null
        /// item leaves nothing selected.
        /// </summary>
        protected override void HighlightSelectedItem(RfiCell item)
        {
            foreach (var itemInView in ItemList)
            {
                itemInView.IsSelected = false;
            }

            // Selects the current item
            if (item != null)
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// Cells with an error or pending state open the detail page even when the base rule would
        /// not.
        /// </summary>
        protected override bool ShouldNavigateToDetail(RfiCell itemDetail)
        {
            return base.ShouldNavigateToDetail(itemDetail) || (itemDetail != null && itemDetail.Rfi.HasErrorOrPending);
        }
        /// <summary>
        /// Navigation goes ahead when a cell's RFI exists, or always on a master-detail layout. In
        /// the master-detail case a null cell navigates with ProjectItemIdentifier.Empty. The RFI
        /// is returned and may be null.
        /// </summary>
        protected override async Task<Rfi> NavigateToDetailAsync(RfiCell itemDetail)
        {
            var rfi = itemDetail?.Rfi;
            if (rfi != null || RuntimePlatformService.ShouldUseMasterDetailPage())
            {
                ProjectItemIdentifier rfiIdentifier;
                // Unless a stored identifier with a real client id is waiting, the identifier is
                // built from the tapped RFI and remembered. A waiting identifier is used once, and
                // then the flag is cleared.
                if (!NewRfiCreated || _rfiIdentifier.ItemClientId == Guid.Empty)
                {
                    rfiIdentifier = rfi == null ? ProjectItemIdentifier.Empty : new ProjectItemIdentifier(rfi);
                    _rfiIdentifier = rfiIdentifier;
                }
                else
                {
                    rfiIdentifier = _rfiIdentifier;
                    NewRfiCreated = false;
                }

                // Telemetry needs an Rfi, so when there is none, one is built from the
                // identifier's ids alone.
                var telemetryRfi = rfi ?? new Rfi
                {
                    Id = rfiIdentifier.ItemId,
                    ClientId = rfiIdentifier.ItemClientId,
                    ProjectId = rfiIdentifier.ProjectId,
                    EnterpriseId = rfiIdentifier.EnterpriseId
                };

                telemetryRfi.AddTelemetryEvent("ItemDetail", "Viewed");

                // An assigned NavigateToDetailCommand takes priority. Otherwise the carousel page
                // is pushed with the current subject filter text.
                if (NavigateToDetailCommand != null)
                {
                    NavigateToDetailCommand.Execute(rfiIdentifier);
                }
                else
                {
                    await TeamNavigationService.PushRfiCarouselPage(rfiIdentifier, Filter);
                }
            }

            return rfi;
        }

        /// <summary>
        /// Loads the page of RFIs in the current sort and direction, then refreshes the project
        /// name, the error flag, the saved filter, the sync error count, the last sync date and the
        /// filter labels.
        /// </summary>
        protected override async Task<List<Rfi>> GetCurrentItems(CancellationToken ct)
        {
            PagedEntitiesAndEntireQueryCount<Rfi> rfisAndCount = await RfiService.GetRfiLogAsync(ProjectIdentifier.ProjectId, CurrentSort, IsDescendingSort, Cts.Token).ConfigureAwait(false);

            ProjectName = await ProjectService.GetProjectName(ProjectIdentifier.ProjectId).ConfigureAwait(false);

            HasErrorRfis = await RfiService.UserHasErroredRfis().ConfigureAwait(false);

            CurrentFilter = await FilterService.GetFilterForList<RfiListFilter>(ProjectIdentifier.ProjectId, WorkItemEntityType.Rfi).ConfigureAwait(false);
            IsFilterActive = CurrentFilter != null;

            // This counts send errors only among the RFIs returned in this page, not across the
            // whole query.
            SyncErrorCount = rfisAndCount.PagedEntities.Count(x => x.HasSendError);

            LastSyncDate = await SyncManager.GetLastSyncDate<Rfi>(ProjectIdentifier).ConfigureAwait(false);

            await SetFilterDisplayStrings();

            return rfisAndCount.PagedEntities;
        }

        /// <summary>
        /// Both lists start empty, so labels from an earlier filter don't remain. Filter ids with
        /// no matching project entry are dropped. For example, filter types {3, 7}, where the
        /// project only has types 3 and 5, show only the description of type 3.
        /// </summary>
        protected async Task SetFilterDisplayStrings()
        {
            CurrentTypeFilterDisplays = new List<string>();
            CurrentOrganizationFilterDisplays = new List<string>();

            if (CurrentFilter?.Types != null
                && CurrentFilter.Types.Any())
            {
                var types = await ProjectService.GetProjectDocumentTypes(ProjectIdentifier.ProjectId, "RFI").ConfigureAwait(false);
                var currentFilterTypes = types
                    .Where(x => CurrentFilter.Types.Contains(x.Id))
                    .Select(x => x.DocumentTypeDescription)
                    .ToList();

                CurrentTypeFilterDisplays = currentFilterTypes;
            }

            if (CurrentFilter?.Organizations != null
                && CurrentFilter.Organizations.Any())
            {
                var organizations = await ProjectService.GetProjectOrganizations(ProjectIdentifier.ProjectId).ConfigureAwait(false);
                var currentFilterOrganizations = organizations
                    .Where(x => CurrentFilter.Organizations.Contains(x.Id))
                    .Select(x => x.OrganizationName)
                    .ToList();

                CurrentOrganizationFilterDisplays = currentFilterOrganizations;
            }
        }

        /// <summary>
        /// Records the current navigation state each time results are filtered. Matching is a
        /// case-insensitive substring test on the subject. RFIs that are null or have a null
        /// subject are excluded, and an empty filter text matches every RFI with a subject.
        /// </summary>
        protected override List<Rfi> FilterResults(List<Rfi> results)
        {
            SaveCurrentNavigationParameters();
            return results?
                .Where(rfi => rfi != null
                    && rfi.Subject != null
                    && rfi.Subject.ToLower().Contains(Filter.ToLower()))
                .ToList();
        }

        protected override RfiCell CreateItemViewModel(Rfi item)
        {
            // Each cell gets the RFI service and the current user's global id along with the
            // entity.
            return new RfiCell(item, RfiService, AppSettingService.CurrentUserGlobalUserId);
        }

        /// <summary>
        /// Cells match entities by server id when the cell has one (non-zero), or else by client
        /// id. For example, a locally created cell with Id 0 still matches the server copy that now
        /// has Id 42 and the same ClientId.
        /// </summary>
        protected override bool IsEntityEqualToEntityViewModel(RfiCell vmItem, Rfi entity)
        {
            return vmItem != null
                && entity != null
                && ((vmItem.Rfi.Id != 0 && vmItem.Rfi.Id == entity.Id)
                    || vmItem.Rfi.ClientId == entity.ClientId);
        }

        public void OnAppearing()
        {
            // Re-enables creation whenever the page becomes visible again, for example after the
            // create form closes.
            CanCreateRfi = true;
        }

        public void OnDisappearing()
        {
        }

        /// <summary>
        /// Stores the project identifier, the sort direction and any non-empty filter text as the
        /// current page's navigation parameters. An empty filter adds no Filter key.
        /// </summary>
        private void SaveCurrentNavigationParameters()
        {
            var parameters = new NavigationParameters().AddProjectIdentifierParameters(ProjectIdentifier);

            parameters.Add("IsDescendingSort", IsDescendingSort);

            if (!string.IsNullOrEmpty(Filter))
            {
                parameters.Add("Filter", Filter);
            }

            TeamNavigationService.UpdateCurrentPageNavParams(parameters);

        }

        /// <summary>
        /// A sort by distribution date is neither saved nor applied. Any other choice is saved for
        /// this project's RFI list before the reload, so SetInitialState restores it next time.
        /// </summary>
        private async void SortList()
        {
            if (CurrentSort == SortOption.distributionToDateTime)
            {
                // Currently not being sorted
                return;
            }

            await FilterService.SaveSortForList(ProjectIdentifier.ProjectId, WorkItemEntityType.Rfi, (int)CurrentSort, IsDescendingSort);

            await UpdateListAsync("Sort", false);
        }

        private async void GoToFilterPage()
        {
            await TeamNavigationService.PushRfiFilters(ProjectIdentifier);
        }

        /// <summary>
        /// Back navigation goes to the to-do list rather than the previous page in the stack.
        /// </summary>
        protected override void GoBack()
        {
            TeamNavigationService.PushToDoList();
        }
    }
}
