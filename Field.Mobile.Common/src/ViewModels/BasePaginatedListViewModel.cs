/*
 * Backs a project-scoped list screen that loads entities page by page and keeps the visible cells
 * in step with sync activity and item events. Initialize loads the navigation menu and presets,
 * starts a background project fetch, pushes pending local changes and starts a background pull,
 * then loads the first page. Later pages come through AddMoreEntityViewModelsToTheCollectionView:
 * the IsFetchingData flag stops overlapping loads, and CanGetMoreEntities picks a remote or local
 * source from connectivity and the counts held here. Derived classes supply the remote and local
 * queries, the filters and the cells. In a master-detail layout, _currentItem and _isDetailVisible
 * stop a repeat navigation to the detail already shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.PullQueryParams;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// TEntity is the stored model and needs a parameterless constructor. TEntityViewModel is a
    /// selectable cell whose IsSelected flag this class sets. TEntitySyncProcessor is used here
    /// only as a type token that is handed to SyncManager.ProcessorPush.
    /// </summary>
    public abstract class BasePaginatedListViewModel<TEntity, TEntityViewModel, TEntitySyncProcessor, TNavigation> : BaseNavigationAwareViewModel<TNavigation> where TEntity: ModelBase, new() where TEntityViewModel: ISelectableEntityCell where TEntitySyncProcessor: class where TNavigation: class, ITeamNavigationService
    {
        IConnectionService connectionService;
        IListFilterService filterService;
        IProjectService projectService;
        ProjectIdentifier projectIdentifier;
        /// <summary>
        /// The list starts sorted by creation, newest first, until a saved or picked sort replaces
        /// these values.
        /// </summary>
        SortOption currentSort = SortOption.Created;
        bool isDescendingSort = true;
        /// <summary>
        /// Starts true, so the list counts as syncing until a matching sync event reports that it
        /// is no longer busy.
        /// </summary>
        bool isListSyncing = true;
        bool canCreateEntity = true;
        bool isPickingSort;
        bool hasErroredEntities;
        int remoteEntityCount;
        int localEntityCount;
        int entitiesPerPull;
        int currentPage;
        bool isEmptySearch;
        bool isFilterActive;
        string filter;
        int syncErrorCount;
        string projectName;
        string entityModuleNamePlural;
        bool isRefreshing;
        DateTimeOffset? lastSyncDate;
        List<string> currentStateFilterDisplays;
        List<string> currentTypeFilterDisplays;
        List<string> currentDateFilterDisplays;
        List<string> currentOrganizationFilterDisplays;
        ObservableCollection<TEntityViewModel> loadedEntityViewModels;
        ICommand navigateToUnsentItemsCommand;
        ICommand remainingItemsThresholdReachedCommand;
        ICommand refreshCommand;
        ICommand openDetailsCommand;
        ICommand changeFilterCommand;
        ICommand showSortOptionsCommand;
        ICommand sortSelectedCommand;
        ICommand userActivatedSearchCommand;
        /// <summary>
        /// Localized text shown when a search or filter matches nothing.
        /// </summary>
        string emptySearchText = FieldLocalization.NoMatchesFound;
        bool entitySupportsAutoNavigating = true;
        Color listBackgroundColor = Color.Transparent;
        /// <summary>
        /// Set in Initialize only when the platform uses a master-detail page and the derived class
        /// allows it.
        /// </summary>
        bool _isMasterDetail;
        readonly bool _isMasterDetailAllowed;
        /// <summary>
        /// True while a detail page is showing _currentItem; ShouldNavigateToDetail reads both
        /// fields.
        /// </summary>
        bool _isDetailVisible = false;
        TEntity _currentItem = null;
        INavigationMenuViewModel _navigationMenuViewModel;
        
        public BasePaginatedListViewModel(INavigationService navigationService, TNavigation teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger, bool isMasterDetailAllowed) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // Stored for Initialize, which combines it with the platform check to decide whether
            // this list runs as master-detail.
            _isMasterDetailAllowed = isMasterDetailAllowed;
            RemainingItemsThresholdReachedCommand = new Command(async () => await AddMoreEntityViewModelsToTheCollectionView());
           _navigationMenuViewModel = navigationMenuViewModel;
            LoadedEntityViewModels = new ObservableCollection<TEntityViewModel>();
            LoadingState = new ContentLoadingStateViewModel();
            RemainingItemsThresholdReachedCommand = new Command(async () => await AddMoreEntityViewModelsToTheCollectionView());
            ChangeFilterCommand = new Command(async () => await GoToFilterPage());
            // Only raises the flag that opens the sort picker, on the main thread. The chosen sort
            // is applied later through SortSelectedCommand.
            ShowSortOptionsCommand = new Command(() => Device.BeginInvokeOnMainThread(() => IsPickingSort = true));
            SortSelectedCommand = new Command(SortList);
            // The cell can be opened only while CanNavigate is true; InternalNavigateToDetail
            // clears it for the length of a navigation.
            OpenDetailsCommand = new Command<TEntityViewModel>(async r => await InternalNavigateToDetail(r), cell => CanNavigate);
            // Pull-to-refresh pushes and pulls the whole list before it reloads the first page.
            RefreshCommand = new Command(async () => await PushAndRefreshList());
            UserActivatedSearchCommand = new Command(async () => await ResetAndPullFreshPaginatedList());
            NavigateToUnsentItemsCommand = new Command(async () => await TeamNavigationService.PushCurrentlySyncingList());
        }
        
        /// <summary>
        /// Like the other bindable properties here, the setter returns early on an equal value, so
        /// PropertyChanged fires only on a real change.
        /// </summary>
        public SortOption CurrentSort
        {
            get => currentSort;
            set
            {
                if(currentSort == value) return;
                currentSort = value;
                RaisePropertyChanged();
            }
        }

        public bool IsDescendingSort
        {
            get => isDescendingSort;
            set
            {
                if(isDescendingSort == value) return;
                isDescendingSort = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Unity fills this property after the constructor runs, so the constructor cannot use it.
        /// CanGetMoreEntities reads its IsConnected flag.
        /// </summary>
        [Dependency]
        public IConnectionService ConnectionService
        {
            get => connectionService;
            set
            {
                if(Equals(connectionService, value)) return;
                connectionService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IListFilterService FilterService
        {
            get => filterService;
            set
            {
                if(Equals(filterService, value)) return;
                filterService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IProjectService ProjectService
        {
            get => projectService;
            set
            {
                if(Equals(projectService, value)) return;
                projectService = value;
                RaisePropertyChanged();
            }
        }
        
        public bool IsListSyncing
        {
            get => isListSyncing;
            set
            {
                if(isListSyncing == value) return;
                isListSyncing = value;
                RaisePropertyChanged();
            }
        }

        public bool CanCreateEntity
        {
            get => canCreateEntity;
            set
            {
                if(canCreateEntity == value) return;
                canCreateEntity = value;
                RaisePropertyChanged();
            }
        }

        public bool IsPickingSort
        {
            get => isPickingSort;
            set
            {
                if(isPickingSort == value) return;
                isPickingSort = value;
                RaisePropertyChanged();
            }
        }

        public bool HasErroredEntities
        {
            get => hasErroredEntities;
            set
            {
                if(hasErroredEntities == value) return;
                hasErroredEntities = value;
                RaisePropertyChanged();
            }
        }

        public bool IsEmptySearch
        {
            get => isEmptySearch;
            set
            {
                if (isEmptySearch == value) return;
                isEmptySearch = value;
                RaisePropertyChanged();
            }
        }

        public bool IsFilterActive
        {
            get => isFilterActive;
            set
            {
                if(isFilterActive == value) return;
                isFilterActive = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Compared ordinally, so a change in case alone still counts as a change. A non-null value
        /// marks an empty result as an empty search.
        /// </summary>
        public string Filter
        {
            get => filter;
            set
            {
                if(string.Equals(filter,value, StringComparison.Ordinal)) return;
                filter = value;
                RaisePropertyChanged();
            }
        }

        public int SyncErrorCount
        {
            get => syncErrorCount;
            set
            {
                if(syncErrorCount == value) return;
                syncErrorCount = value;
                RaisePropertyChanged();
            }
        }

        public string EmptySearchText
        {
            get => emptySearchText;
            set
            {
                if(string.Equals(emptySearchText, value, StringComparison.Ordinal)) return;
                emptySearchText = value;
                RaisePropertyChanged();
            }
        }

        public string ProjectName
        {
            get => projectName;
            set
            {
                if(string.Equals(projectName, value, StringComparison.Ordinal)) return;
                projectName = value;
                RaisePropertyChanged();
            }
        }

        public string EntityModuleNamePlural
        {
            get => entityModuleNamePlural;
            set
            {
                if(string.Equals(entityModuleNamePlural, value, StringComparison.Ordinal)) return;
                entityModuleNamePlural = value;
                RaisePropertyChanged();
            }
        }

        public ProjectIdentifier ProjectIdentifier
        {
            get => projectIdentifier;
            set
            {
                if(Equals(projectIdentifier, value)) return;
                projectIdentifier = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Also raises IsSpinnerInListViewFooterVisible, because that value depends on this one.
        /// </summary>
        public bool IsRefreshing
        {
            get => isRefreshing;
            set
            {
                if(isRefreshing == value) return;
                isRefreshing = value;
                RaisePropertyChanged(nameof(IsSpinnerInListViewFooterVisible));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The footer spinner shows only while a page is loading and no pull-to-refresh is running,
        /// so the two indicators never show together.
        /// </summary>
        public bool IsSpinnerInListViewFooterVisible => !IsRefreshing && IsFetchingData;

        public Color ListBackgroundColor
        {
            get => listBackgroundColor;
            set
            {
                if(listBackgroundColor == value) return;
                listBackgroundColor = value;
                RaisePropertyChanged();
            }
        }

        public DateTimeOffset? LastSyncDate
        {
            get => lastSyncDate;
            set
            {
                // Nullable equality, so two nulls count as equal and raise nothing.
                if (lastSyncDate.Equals(value)) return;
                lastSyncDate = value;
                RaisePropertyChanged();
            }
        }

        public List<string> CurrentStateFilterDisplays
        {
            get => currentStateFilterDisplays;
            set
            {
                // A reference check: changing the same list in place raises no change. A new list
                // instance must be assigned to update the view.
                if(currentStateFilterDisplays == value) return;
                currentStateFilterDisplays = value;
                RaisePropertyChanged();
            }
        }

        public List<string> CurrentTypeFilterDisplays
        {
            get => currentTypeFilterDisplays;
            set
            {
                if(currentTypeFilterDisplays == value) return;
                currentTypeFilterDisplays = value;
                RaisePropertyChanged();
            }
        }

        public List<string> CurrentDateFilterDisplays
        {
            get => currentDateFilterDisplays;
            set
            {
                if(currentDateFilterDisplays == value) return;
                currentDateFilterDisplays = value;
                RaisePropertyChanged();
            }
        }

        public List<string> CurrentOrganizationFilterDisplays
        {
            get => currentOrganizationFilterDisplays;
            set
            {
                if(currentOrganizationFilterDisplays == value) return;
                currentOrganizationFilterDisplays = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Holds the cells in display order. Event handlers and page loads change it on the main
        /// thread.
        /// </summary>
        public ObservableCollection<TEntityViewModel> LoadedEntityViewModels
        {
            get => loadedEntityViewModels;
            set
            {
                if(loadedEntityViewModels == value) return;
                loadedEntityViewModels = value;
                RaisePropertyChanged();
            }
        }

        public ContentLoadingStateViewModel LoadingState
        {
            get => loadingState;
            set
            {
                if (loadingState == value) return;
                loadingState = value;
                RaisePropertyChanged();
            }
        }

        public ICommand NavigateToUnsentItemsCommand
        {
            get => navigateToUnsentItemsCommand;
            set
            {
                if(navigateToUnsentItemsCommand == value) return;
                navigateToUnsentItemsCommand = value;
                RaisePropertyChanged();
            }
        }
        
        public ICommand RemainingItemsThresholdReachedCommand
        {
            get => remainingItemsThresholdReachedCommand;
            set
            {
                if(remainingItemsThresholdReachedCommand == value) return;
                remainingItemsThresholdReachedCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand RefreshCommand
        {
            get => refreshCommand;
            set
            {
                if(refreshCommand == value) return;
                refreshCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand OpenDetailsCommand
        {
            get => openDetailsCommand;
            set
            {
                if(openDetailsCommand == value) return;
                openDetailsCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand ChangeFilterCommand
        {
            get => changeFilterCommand;
            set
            {
                if(changeFilterCommand == value) return;
                changeFilterCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand ShowSortOptionsCommand
        {
            get => showSortOptionsCommand;
            set
            {
                if(showSortOptionsCommand == value) return;
                showSortOptionsCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand SortSelectedCommand
        {
            get => sortSelectedCommand;
            set
            {
                if(sortSelectedCommand == value) return;
                sortSelectedCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand UserActivatedSearchCommand
        {
            get => userActivatedSearchCommand;
            set
            {
                if(userActivatedSearchCommand == value) return;
                userActivatedSearchCommand = value;
                RaisePropertyChanged();
            }
        }
        
        /// <summary>
        /// By default the filtered set is simply the local page query. RemoveItemsFromlist uses it
        /// to find which loaded cells are gone.
        /// </summary>
        protected virtual async Task<List<TEntity>> GetFilteredList()
        {
            return await GetLocalEntitiesAndCount();
        }

       /// <summary>
       /// The result becomes _currentItem. A null result marks the detail as not visible.
       /// </summary>
       protected abstract Task<TEntity> NavigateToDetailAsync(TEntityViewModel itemDetail);
        protected bool EntitySupportsAutoNavigating
        {
            get => entitySupportsAutoNavigating;
            set
            {
                if(entitySupportsAutoNavigating == value) return;
                entitySupportsAutoNavigating = value;
                RaisePropertyChanged();
            }
        }
        
        /// <summary>
        /// Builds a fresh cell. OnItemUpdated uses it to replace an existing cell rather than
        /// change it in place.
        /// </summary>
        protected abstract TEntityViewModel CreateItemViewModel(TEntity item);
        
        /// <summary>
        /// The identity test every lookup, replace and remove here relies on.
        /// </summary>
        protected abstract bool IsEntityEqualToEntityViewModel(TEntityViewModel vmItem, TEntity entity);

        /// <summary>
        /// The returned number is stored as RemoteEntityCount, which CanGetMoreEntities compares
        /// with the number of loaded cells.
        /// </summary>
        protected abstract Task<int> GetPagedEntitiesRemotely();

        protected abstract Task GoToFilterPage();

        /// <summary>
        /// Awaited by Reset before the list is cleared and the page goes back to zero.
        /// </summary>
        protected abstract Task SetupFilter();

        protected abstract Task SetPresets();

        /// <summary>
        /// Called on every page load. Each entity it returns is appended as a new cell.
        /// </summary>
        protected abstract Task<List<TEntity>> GetLocalEntitiesAndCount();

        /// <summary>
        /// Runs only after a page load that returned at least one entity.
        /// </summary>
        protected abstract Task PostPullUpdates();

        /// <summary>
        /// Called before each page pull and after CurrentPage has moved on, so it sees the page
        /// about to be loaded.
        /// </summary>
        protected abstract void SetupPullFilter();

        protected abstract string GetPluralModuleName();

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // ProjectIdentifier must be set first, because the module names, the presets, the
            // background fetch and every pull use it.
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);
            EntityModuleNamePlural = GetPluralModuleName();
            
            // ConfigureAwait(false) lets the rest run off the UI thread. This is why later list
            // and state changes are sent to the main thread.
            await _navigationMenuViewModel.LoadNavItems().ConfigureAwait(false);
            // Worked out before the first page load, which reads it to decide on auto-navigation
            // to the first item.
            _isMasterDetail = RuntimePlatformService.ShouldUseMasterDetailPage() && _isMasterDetailAllowed;
            await SetPresets().ConfigureAwait(false);
            // Started but not awaited. The first page load does not wait for it.
            ProjectService.StartBackgroundFetch(ProjectIdentifier, false);
            await PushPendingEntitiesAndPullEntireRemoteList(false);
            await ResetAndPullFreshPaginatedList().ConfigureAwait(false);
        }
        
        /// <summary>
        /// Pending local changes for this processor type are pushed first, so the pull that follows
        /// starts after the push completes. The pull runs in the background and is not awaited.
        /// </summary>
        public async Task PushPendingEntitiesAndPullEntireRemoteList(bool isUserRequested)
        {
            await SyncManager.ProcessorPush(typeof(TEntitySyncProcessor));
            SyncManager.StartBackgroundPull<TEntity>(isUserRequested, ProjectIdentifier);
        }
        
        /// <summary>
        /// Replaces the project only when the parameters carry a non-empty identifier. Coming back
        /// from a page that passes none keeps the current project.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            var newProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            if (!newProjectIdentifier.IsEmpty)
            {
                ProjectIdentifier = newProjectIdentifier;
            }
            // On a new navigation Initialize already loads the navigation items, so they are
            // reloaded here only when returning to this page.
            if (IsNewNavigation(parameters)) return;
            await _navigationMenuViewModel.LoadNavItems().ConfigureAwait(false);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
        
        /// <summary>
        /// Lets event handlers ignore changes that belong to another project than the one on
        /// screen.
        /// </summary>
        protected void UpdateIfCurrentProject(ProjectIdentifier identifier, Action action)
        {
            if(identifier.Equals(ProjectIdentifier))
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// Items that are not loaded are ignored; they appear with a later page. A loaded cell is
        /// swapped for a new one at the same index so the view redraws it, and its selection is
        /// carried over to the new cell.
        /// </summary>
        protected void OnItemUpdated(TEntity updatedItem)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (LoadedEntityViewModels.Any() && IsEntityInItemList(updatedItem))
                {
                    var vm = CreateItemViewModel(updatedItem);
                    // IsEntityInItemList has just confirmed a match, so a cell is found here.
                    var current = LoadedEntityViewModels.FirstOrDefault(x => IsEntityEqualToEntityViewModel(x, updatedItem));
                    var isCurrentSelected = current.IsSelected;
                    var indexOfCurrent = LoadedEntityViewModels.IndexOf(current);
                    
                    LoadedEntityViewModels.RemoveAt(indexOfCurrent);
                    LoadedEntityViewModels.Insert(indexOfCurrent, vm);
                    
                    if(isCurrentSelected) HighlightSelectedItem(vm);
                }
            });
        }

        /// <summary>
        /// After removing the cell, a master-detail platform opens the first remaining item so the
        /// detail pane moves off the removed one. This checks the platform only, not whether this
        /// list allows master-detail.
        /// </summary>
        protected void OnItemRemoved(TEntity toRemove)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (toRemove != null && LoadedEntityViewModels.Any() && IsEntityInItemList(toRemove))
                {
                    var current =
                        LoadedEntityViewModels.FirstOrDefault(x => IsEntityEqualToEntityViewModel(x, toRemove));
                    LoadedEntityViewModels.Remove(current);

                    if (RuntimePlatformService.ShouldUseMasterDetailPage() && LoadedEntityViewModels.Any())
                    {
                        await InternalNavigateToDetail(LoadedEntityViewModels.First());
                    } 
                }
            });
        }

        /// <summary>
        /// New items go to the top of the list, and the loading state is marked as having content
        /// so any empty view is replaced.
        /// </summary>
        protected void OnNewItemAdded(TEntity newItem, bool shouldAutoNavigate)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var created = CreateItemViewModel(newItem);
                LoadedEntityViewModels.Insert(0, created);
                await LoadingState.DiskFinishedWithContent();
                if (shouldAutoNavigate && RuntimePlatformService.ShouldUseMasterDetailPage())
                {
                    await InternalNavigateToDetail(created);
                }
            });
        }

        /// <summary>
        /// A linear scan through every loaded cell using the derived identity test.
        /// </summary>
        protected bool IsEntityInItemList(TEntity item) => LoadedEntityViewModels.Any(vm => IsEntityEqualToEntityViewModel(vm, item));

        /// <summary>
        /// By default no cell reports as selected. Derived lists can override this.
        /// </summary>
        protected virtual bool IsItemSelected(TEntityViewModel viewModel)
        {
            return false;
        }

        /// <summary>
        /// CanNavigate is cleared until the navigation returns so the open command cannot start a
        /// second one. The tapped cell is highlighted before the page opens.
        /// </summary>
        async Task InternalNavigateToDetail(TEntityViewModel detail)
        {
            if (ShouldNavigateToDetail(detail))
            {
                CanNavigate = false;
                HighlightSelectedItem(detail);
                _currentItem = await NavigateToDetailAsync(detail);
                if(_currentItem == null)
                    _isDetailVisible = false;
                else 
                    _isDetailVisible = true;
                CanNavigate = true;
            }
        }
        
        /// <summary>
        /// Skips navigation only when all four conditions hold. For example, in a split view,
        /// tapping the item whose detail is already open does nothing. In a single-pane layout
        /// _isMasterDetail is false, so the navigation always goes ahead.
        /// </summary>
        protected virtual bool ShouldNavigateToDetail(TEntityViewModel detail)
        {
            return !(_isMasterDetail &&
                   _currentItem != null &&
                   IsEntityEqualToEntityViewModel(detail, _currentItem) && 
                   _isDetailVisible);
        }
        
        /// <summary>
        /// Compared with SyncStateChanged.SyncType to pick out sync events for this list.
        /// </summary>
        protected abstract Type SyncingContentType { get;}

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Post-state events go to OnPostStateChanged, which does nothing unless a derived list
            // overrides it.
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(OnPostStateChanged);
        }

        /// <summary>
        /// A record of a project was sent or failed to send; lists that show it update its cell.
        /// </summary>
        protected virtual void OnPostStateChanged(ProjectItemPostStateChanged postStateChanged)
        {
        }

        /// <summary>
        /// Used as the key, together with the project id, under which the chosen sort is saved.
        /// </summary>
        protected abstract WorkItemEntityType WorkItemEntityType { get; }

        protected override async void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);
            // Handles only events for this content type that carry no Id. Events that carry an Id
            // are ignored here.
            if (syncStateChange.SyncType != SyncingContentType || syncStateChange.Id != null) return;
            IsListSyncing = syncStateChange.IsBusy;
            if (!IsListSyncing)
            {
                // After ConfigureAwait(false) the setter may raise from a background thread, so
                // the change is raised again on the main thread.
                LastSyncDate = await SyncManager.GetLastSyncDate<TEntity>(ProjectIdentifier).ConfigureAwait(false);
                Device.BeginInvokeOnMainThread(() =>
                {
                    RaisePropertyChanged(nameof(LastSyncDate));
                });
            }
        }

        /// <summary>
        /// Only a load that is not user-activated puts the loading state back to its initial state.
        /// The first load then skips CanGetMoreEntities and always fetches a remote page.
        /// </summary>
        public async Task ResetAndPullFreshPaginatedList(bool isUserActivated = false)
        {
            if (!isUserActivated) Device.BeginInvokeOnMainThread(() => LoadingState.ResetToInitialState());
            await Reset();
            await AddMoreEntityViewModelsToTheCollectionView(true);
        }

        public async Task PushAndRefreshList()
        {
            // The list is cleared and marked as syncing right away, so old cells do not stay on
            // screen during the push and pull.
            Device.BeginInvokeOnMainThread(() =>
            {
                IsListSyncing = true;
                LoadedEntityViewModels.Clear();
            });
            await PushPendingEntitiesAndPullEntireRemoteList(true);
            await ResetAndPullFreshPaginatedList(true);
        }

        /// <summary>
        /// Removes every cell whose entity is no longer in the filtered local set. Each cell is
        /// checked against the whole set, so the cost grows with both sizes.
        /// </summary>
        public async Task RemoveItemsFromlist()
        {
            var localEntities = await GetFilteredList();
            Device.BeginInvokeOnMainThread(async () =>
            {
                
                if (LoadedEntityViewModels.Count > 0)
                {
                    // Cells to drop are gathered first, because removing from an
                    // ObservableCollection while enumerating it throws.
                    var toDelete = new List<TEntityViewModel>();
                    foreach (var vm in LoadedEntityViewModels)
                    {
                        if (localEntities.Any(item => IsEntityEqualToEntityViewModel(vm, item))) continue;
                        toDelete.Add(vm);
                    }

                    foreach (var deleteItem in toDelete)
                    {
                        LoadedEntityViewModels.Remove(deleteItem);
                    }

                    if (LoadedEntityViewModels.Any()) 
                    {
                        await LoadingState.DiskFinishedWithContent();
                    }
                    else
                    {
                        await LoadingState.DiskFinishedZeroContent();
                    }
                }
                else
                {
                    await LoadingState.DiskFinishedZeroContent();
                }
                
                // Ends every path by finishing the network state and clearing the fetching and
                // refreshing flags, so the next page load is not blocked.
                RaisePropertyChanged(nameof(LoadedEntityViewModels));
                await LoadingState.NetworkFinished();
                ResetLoadingState();
            });
        }

        ContentLoadingStateViewModel loadingState;

        public async Task AddMoreEntityViewModelsToTheCollectionView(bool isFirstLoad = false)
        {
            // The threshold command can fire many times while scrolling. This guard lets only one
            // load run; further calls return at once.
            if(IsFetchingData)
            {
                return;
            }

            IsFetchingData = true;
            Device.BeginInvokeOnMainThread(() => RaisePropertyChanged(nameof(IsSpinnerInListViewFooterVisible)));
            // A first load assumes a remote page, so it always pulls from the server whatever the
            // current counts are.
            var canLoadMoreEntitiesResponse = new CanLoadMoreEntitiesResponse(true, PullSource.Remote);

            if (!isFirstLoad)
            {
                canLoadMoreEntitiesResponse = CanGetMoreEntities();

                if(!canLoadMoreEntitiesResponse.CanLoadMore)
                {
                    // Nothing more to load: the flags are cleared, otherwise IsFetchingData would
                    // stay set and block every later load.
                    Device.BeginInvokeOnMainThread(ResetLoadingState);
                    return;
                }

                // Only later pages move the counter on. For example, after page 0, reaching the
                // threshold sets CurrentPage to 1 before SetupPullFilter builds the query.
                CurrentPage += 1;
            }

            SetupPullFilter();

            // When the source is local, no network call is made and the page is read from the
            // local store only.
            if(canLoadMoreEntitiesResponse.CanLoadMore && canLoadMoreEntitiesResponse.PullSource == PullSource.Remote)
            {
                RemoteEntityCount = await GetPagedEntitiesRemotely();
            }
            
            var localEntities = await GetLocalEntitiesAndCount();

            if (localEntities.Count > 0)
            {
                foreach (var entity in localEntities)
                {
                    var entityVM = CreateItemViewModel(entity);
                    // Each new cell is added on the main thread, because the bound collection is
                    // changed from a thread that may be a background one.
                    Device.BeginInvokeOnMainThread(() => LoadedEntityViewModels.Add(entityVM));
                }
                await PostPullUpdates();
            }

            await Device.InvokeOnMainThreadAsync(async () =>
            {
                RaisePropertyChanged(nameof(LoadedEntityViewModels));
                ResetLoadingState();
                        
                // Raise the flag for content states.
                if (localEntities.Count >= 0 && LoadedEntityViewModels.Count > 0)
                {
                    // With content on screen the state is marked as having content. On the first
                    // load of a master-detail list that allows it, the first item is opened.
                    await LoadingState.DiskFinishedWithContent();
                    if(isFirstLoad && _isMasterDetail && EntitySupportsAutoNavigating) await InternalNavigateToDetail(LoadedEntityViewModels.FirstOrDefault());
                }
                else 
                {
                    // Nothing loaded: module names are refreshed for the empty view. A non-null
                    // Filter marks the empty result as an empty search rather than an empty list.
                    EntityModuleNamePlural = GetPluralModuleName();
                    IsEmptySearch = LoadedEntityViewModels.Count == 0 && Filter != null;
                    await LoadingState.NetworkFinished();
                    await LoadingState.DiskFinishedZeroContent();
                }
            });
            
        }

        /// <summary>
        /// Clears both flags together and refreshes the footer spinner, which depends on them.
        /// </summary>
        private void ResetLoadingState()
        {
            IsRefreshing = false;
            IsFetchingData = false;
            RaisePropertyChanged(nameof(IsSpinnerInListViewFooterVisible));
        }
        
        /// <summary>
        /// Keeps at most one cell selected. Passing null clears the selection.
        /// </summary>
        protected void HighlightSelectedItem(TEntityViewModel item)
        {
            foreach(var viewModel in LoadedEntityViewModels)
            {
                viewModel.IsSelected = false;
            }

            if(item != null)
            {
                item.IsSelected = true;
            }
        }

        public async Task Reset()
        {
            // Paging starts again at zero. The filter is rebuilt before the clear is queued on the
            // main thread.
            CurrentPage = 0;
            await SetupFilter();
            Device.BeginInvokeOnMainThread(() =>
            {
                IsEmptySearch = false;
                LoadedEntityViewModels.Clear();
            });
        }

        private async void SortList()
        {
            // SortOption.None is ignored. Any other choice is saved as an int together with its
            // direction, for this project and entity type, and the list is reloaded from the first
            // page.
            if(CurrentSort == SortOption.None) return;
            await FilterService.SaveSortForList(ProjectIdentifier.ProjectId, WorkItemEntityType, (int)CurrentSort, IsDescendingSort).ConfigureAwait(false);
            await ResetAndPullFreshPaginatedList().ConfigureAwait(false);
        }
        
        public abstract Xamarin.Forms.DataTemplate EntityDataTemplate { get; set; }

        /// <summary>
        /// Raises CurrentPageReadOnly as well, which is the public view of this protected value.
        /// </summary>
        protected int CurrentPage
        {
            get => currentPage;
            set
            {
                if(currentPage == value) return;
                currentPage = value;
                RaisePropertyChanged(nameof(CurrentPageReadOnly));
                RaisePropertyChanged();
            }
        }

        public int CurrentPageReadOnly => CurrentPage;

        /// <summary>
        /// Worked cases: offline with 40 local and 20 loaded reads locally; online with 57 remote
        /// and 57 loaded stops. Online with a remote count of 0 and 20 loaded still pulls remotely,
        /// because both counts at zero already stopped at the first test. Offline with fewer local
        /// than loaded, or online with fewer remote than loaded, falls through to stop.
        /// </summary>
        public CanLoadMoreEntitiesResponse CanGetMoreEntities()
        {
            if ((!ConnectionService.IsConnected && LocalEntityCount == LoadedEntityViewModels.Count) || (ConnectionService.IsConnected && RemoteEntityCount == LoadedEntityViewModels.Count))
            {
                return new CanLoadMoreEntitiesResponse(false, PullSource.NA);
            }
            
            if (!ConnectionService.IsConnected && LocalEntityCount > LoadedEntityViewModels.Count)
            {
                return new CanLoadMoreEntitiesResponse(true, PullSource.Local);
            }

            if ((ConnectionService.IsConnected && RemoteEntityCount > LoadedEntityViewModels.Count) || (ConnectionService.IsConnected && RemoteEntityCount == 0))
            {
                return new CanLoadMoreEntitiesResponse(true, PullSource.Remote);
            }

            return new CanLoadMoreEntitiesResponse(false, PullSource.NA);
        }
        
        /// <summary>
        /// Set from GetPagedEntitiesRemotely on each remote page. It is the total that loaded cells
        /// are measured against while online.
        /// </summary>
        public int RemoteEntityCount
        {
            get => remoteEntityCount;
            set
            {
                if(remoteEntityCount == value) return;
                remoteEntityCount = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Compared with the number of loaded cells while offline, to decide whether local pages
        /// remain.
        /// </summary>
        public int LocalEntityCount
        {
            get => localEntityCount;
            set
            {
                if (localEntityCount == value) return;
                localEntityCount = value;
                RaisePropertyChanged();
            }
        }

        public int EntitiesPerPull
        {
            get => entitiesPerPull;
            set
            {
                if(entitiesPerPull == value) return;
                entitiesPerPull = value;
                RaisePropertyChanged();
            }
        }
    }
}
