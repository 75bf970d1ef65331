/*
 * Runs the submittal list page for one project: it loads the project's submittals in the stored
 * sort order, narrows them by a title search, shows the active filter and sort, and keeps the list
 * current as sync and post events arrive. Initialize sets the project identifier, restores the
 * saved sort and create permission, and lets the navigation guard redirect. Only when no redirect
 * happens does it start background pulls and the first list load. The overrides supply item
 * loading, title filtering, cell creation and item matching to the base list, and the event
 * handlers add, replace or remove cells. Sort choice, sort direction and search text are saved
 * through FilterService and the current page's navigation parameters.
 */
using Field.Mobile.SubmittalModule.ViewModels.Controls;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Enums;
using System.Linq;
using Xamarin.Forms;
using Prism.Events;
using Unity;
using Common.Events;
using SubmittalSyncKey = Common.Events.SubmittalSyncKey;
using Common;
using static Field.Mobile.Common.Constants;
using System.Collections.Generic;
using Field.Mobile.Common.Settings;
using System.Threading.Tasks;
using System;
using Field.Mobile.Common.Events;
using System.Collections.Immutable;
using System.Linq.Expressions;
using Field.Mobile.Common;
using System.Threading;
using Field.Mobile.Common.Sync;
using Field.Models;
using PullQueryParams = Field.Models.PullQueryParams;
using Field.Mobile.Common.Extensions;
using Field.DTOs.Enums;
using Field.Strings;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Prism.Commands;
using Prism.Navigation;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    public class SubmittalListViewModel
        : ItemListBaseViewModel<
            Field.Models.Submittal,
            SubmittalCellViewModel,
            ISubmittalNavigationService>
    {
        [Dependency] public IConnectionService ConnectionService { get; set; }
        [Dependency] public IProjectService ProjectService { get; set; }
        [Dependency] public ISubmittalService SubmittalService { get; set; }
        [Dependency] public ISubmittalCustomResourceService SubmittalCustomResourceService { get; set; }
        [Dependency] public IListFilterService FilterService { get; set; }
        [Dependency] public IListPageNavigationGuard ListPageNavigationGuard { get; set; }
        [Dependency] public ISubmittalRoleService SubmittalRoleService { get; set; }
        
        #region Properties
        /// <summary>
        /// Written by NavigateToDetailAsync with the identifier of the item it opens, or Empty when
        /// it opens the detail pane with no item.
        /// </summary>
        private ProjectItemIdentifier _submittalIdentifier;

        private string _projectName;
        public string ProjectName
        {
            get => _projectName;
            set
            {
                // Ordinal comparison, so a name that differs only in case still counts as a change
                // and raises the notification.
                if (string.Equals(_projectName, value, StringComparison.Ordinal)) return;
                _projectName = value;
                RaisePropertyChanged(nameof(ProjectName));
            }
        }

        private bool _isPickingSort;
        /// <summary>
        /// Set to true by ChangeSortCommand. SortCommand then saves and applies whatever
        /// CurrentSort and IsDescendingSort hold.
        /// </summary>
        public bool IsPickingSort
        {
            get => _isPickingSort;
            set
            {
                if (_isPickingSort == value) return;
                _isPickingSort = value;
                RaisePropertyChanged(nameof(IsPickingSort));
            }
        }

        /// <summary>
        /// Default sort is by date created, descending; SetInitialState replaces both values with the
        /// stored preference for this project.
        /// </summary>
        private PullQueryParams.SortOption _currentSort = PullQueryParams.SortOption.Created;

        public PullQueryParams.SortOption CurrentSort
        {
            get => _currentSort;
            set
            {
                if (_currentSort == value) return;
                _currentSort = value;
                RaisePropertyChanged(nameof(CurrentSort));
            }
        }

        private bool _isDescendingSort = true;

        /// <summary>
        /// Initialize first sets this from the stored preference and then from a navigation
        /// parameter if one is present. SaveCurrentNavigationParameters writes it back under the
        /// same key.
        /// </summary>
        public bool IsDescendingSort
        {
            get => _isDescendingSort;
            set
            {
                if (_isDescendingSort == value) return;
                _isDescendingSort = value;
                RaisePropertyChanged(nameof(SaveCurrentNavigationParametersCommand));
                RaisePropertyChanged(nameof(IsDescendingSort));
            }
        }

        private bool _isListSyncing;
        /// <summary>
        /// Set from list-level sync state changes in OnSyncChanged, not from single-item syncs.
        /// </summary>
        public bool IsListSyncing
        {
            get => _isListSyncing;
            set
            {
                if (_isListSyncing == value) return;
                _isListSyncing = value;
                RaisePropertyChanged(nameof(IsListSyncing));
            }
        }

        private bool _hasErrorSubmittals;
        /// <summary>
        /// Mirrors HasError from the most recent post state change. OnPostStateChanged uses it to
        /// start a user-requested pull after a failed send.
        /// </summary>
        public bool HasErrorSubmittals
        {
            get => _hasErrorSubmittals;
            set
            {
                if (_hasErrorSubmittals == value) return;
                _hasErrorSubmittals = value;
                RaisePropertyChanged(nameof(HasErrorSubmittals));
            }
        }

        private bool _canCreate;
        /// <summary>
        /// Comes from SubmittalRoleService in SetInitialState and is applied on the main thread.
        /// </summary>
        public bool CanCreate
        {
            get => _canCreate;
            set
            {
                if (_canCreate == value) return;
                _canCreate = value;
                RaisePropertyChanged(nameof(CanCreate));
            }
        }

        private SubmittalListFilter _currentFilter;
        /// <summary>
        /// The stored list filter, loaded in GetCurrentItems. Null means no filter is active, and
        /// IsFilterActive follows that.
        /// </summary>
        public SubmittalListFilter CurrentFilter
        {
            get => _currentFilter;
            set
            {
                if (Equals(_currentFilter, value)) return;
                _currentFilter = value;
                RaisePropertyChanged(nameof(CurrentFilter));
            }
        }

        private List<string> _currentStateFilterDisplays;
        /// <summary>
        /// The filter's state values turned into display strings with the project's custom state
        /// resources. The list is null when there is no filter or the filter has no states.
        /// </summary>
        public List<string> CurrentStateFilterDisplays
        {
            get => _currentStateFilterDisplays;
            set
            {
                // Equals on a List compares references, so each newly built list raises a
                // notification even when its contents match.
                if (Equals(CurrentStateFilterDisplays, value)) return;
                _currentStateFilterDisplays = value;
                RaisePropertyChanged(nameof(CurrentStateFilterDisplays));
            }
        }

        private List<string> _currentTypeFilterDisplays;
        /// <summary>
        /// Filled by SetFilterDisplayStrings, which resets it to an empty list on each call before
        /// looking up type descriptions.
        /// </summary>
        public List<string> CurrentTypeFilterDisplays
        {
            get => _currentTypeFilterDisplays;
            set
            {
                if (Equals(CurrentTypeFilterDisplays, value)) return;
                _currentTypeFilterDisplays = value;
                RaisePropertyChanged(nameof(CurrentTypeFilterDisplays));
            }
        }

        private List<string> _currentOrganizationFilterDisplays;
        /// <summary>
        /// Filled by SetFilterDisplayStrings with organization names for the filtered organization
        /// ids, or left empty.
        /// </summary>
        public List<string> CurrentOrganizationFilterDisplays
        {
            get => _currentOrganizationFilterDisplays;
            set
            {
                if (Equals(CurrentOrganizationFilterDisplays, value)) return;
                _currentOrganizationFilterDisplays = value;
                RaisePropertyChanged(nameof(CurrentOrganizationFilterDisplays));
            }
        }

        private ProjectIdentifier _projectIdentifier;
        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set
            {
                // Compared with the default equality comparer, so an identifier equal to the
                // current one raises no notification.
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectIdentifier, value)) return;
                _projectIdentifier = value;
                RaisePropertyChanged(nameof(SaveCurrentNavigationParametersCommand));
                RaisePropertyChanged(nameof(ProjectIdentifier));
            }
        }

        private QuickNavigationFooterViewModel _quickNavFooterViewModel;
        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get => _quickNavFooterViewModel;
            set
            {
                if (Equals(_quickNavFooterViewModel, value)) return;
                _quickNavFooterViewModel = value;
                RaisePropertyChanged(nameof(QuickNavFooterViewModel));
            }
        }

        /// <summary>
        /// Custom submittal state resources for the enterprise. They stay null until
        /// GetCurrentItems loads them, and both the state filter strings and each cell view model
        /// use them.
        /// </summary>
        private List<CustomResourceString> _customSubmittalStates = null;
        private Field.Models.Project _project;
        public Field.Models.Project Project
        {
            get => _project;
            set
            {
                if (Equals(_project, value)) return;
                _project = value;
                RaisePropertyChanged(nameof(Project));
            }
        }

        #region Commands
        private ICommand _refreshSubmittalList;
        /// <summary>
        /// Each command below is created on first access and reused after that, so bindings always
        /// see the same instance.
        /// </summary>
        public ICommand RefreshSubmittalList =>
            _refreshSubmittalList ?? (_refreshSubmittalList = new Command(RefreshSubmittals));

        private ICommand _saveCurrentNavigationParametersCommand;

        public ICommand SaveCurrentNavigationParametersCommand => _saveCurrentNavigationParametersCommand ??
                                                                        (_saveCurrentNavigationParametersCommand = new Command(SaveCurrentNavigationParameters));

        private ICommand _navigateToDetailCommand;
        /// <summary>
        /// A host can set this to take over detail navigation. While it is null,
        /// NavigateToDetailAsync pushes the carousel page instead.
        /// </summary>
        public ICommand NavigateToDetailCommand
        {
            get => _navigateToDetailCommand;
            set
            {
                if (object.Equals(_navigateToDetailCommand, value))
                    return;
                _navigateToDetailCommand = value;
                RaisePropertyChanged(nameof(NavigateToDetailCommand));
            }
        }

        private ICommand _changeSortCommand;
        public ICommand ChangeSortCommand => _changeSortCommand ??
                                                                  (_changeSortCommand = new Command(() => IsPickingSort = true));

        private ICommand _sortCommand;
        public ICommand SortCommand => _sortCommand ??
                                                          (_sortCommand = new Command(SortList));

        private ICommand _changeFilterCommand;
        public ICommand ChangeFilterCommand => _changeFilterCommand ??
                                                                 (_changeFilterCommand = new Command(GoToFilterPage));

        private ICommand _actionCommand;
        /// <summary>
        /// FAB Action Command
        /// </summary>
        public ICommand ActionCommand => _actionCommand ??
                                                   (_actionCommand = new DelegateCommand(async () => await PushCreateEditFormModal()));
        #endregion

        #endregion
        #region Constructors
        public SubmittalListViewModel(
            INavigationService navigationService,
            ISubmittalNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            ICustomResourceStringService customResourceStringService,
            IAppSettingService appSettingService,
            IProjectService projectService,
            IHostedModuleService hostedModuleService)
            : base(
                navigationService,
                teamNavigationService,
                eventAggregator,
                navigationMenuViewModel,
                logger,
                true)
        {
            // The footer is built with Submittals as the current navigation item, and
            // QuickNavChangedEvent regenerates its tabs with the same item.
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(base.TeamNavigationService,
                    customResourceStringService,
                    appSettingService,
                    projectService,
                    hostedModuleService,
                    ProjectNavigationItem.Submittals);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Order matters here: ProjectIdentifier must be set before SetInitialState, because that
        /// method and everything after it read ProjectId and EnterpriseId from it.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // The loading indicator starts on only when the device is online. Offline, the list
            // loads from local data with no fetch shown.
            IsFetchingData = ConnectionService.IsOnline();

            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);

            await SetInitialState().ConfigureAwait(false);

            // A saved sort direction from the page's navigation parameters is applied after
            // SetInitialState, so it overrides the stored preference.
            if (parameters.TryGetValue("IsDescendingSort", out bool isDescending))
            {
                IsDescendingSort = isDescending;
            }

            // The guard can send the user elsewhere at startup. In that case no background work
            // starts and the list is not loaded here.
            var hasBeenNavigated = await ListPageNavigationGuard.TriggeredDuringStart(
                ProjectIdentifier,
                TeamNavigationService,
                this,
                WorkItemEntityType.Submittal);

            if (hasBeenNavigated) return;

            // Starts background fetches of the project, its submittals and its packages (not
            // user-requested), then loads the list from what is stored now.
            ProjectService.StartBackgroundFetch(ProjectIdentifier, false);
            SyncManager.StartBackgroundPull<Field.Models.Submittal>(false, ProjectIdentifier);
            SyncManager.StartBackgroundPull<Field.Models.Package>(false, ProjectIdentifier);
            await UpdateListAsync("Submittals OnNavigatingTo", true);
        }

        /// <summary>
        /// Gathers pending-send status, stored sort, sort direction and create permission without
        /// blocking. It then applies them together on the main thread, raising sort notifications
        /// again so bound controls refresh there.
        /// </summary>
        private async Task SetInitialState()
        {
            var isSendingData = await SyncManager.CheckAnyPendingSendAndOnline();

            // The stored sort is kept as an int and cast back to SortOption.
            CurrentSort = (PullQueryParams.SortOption)await FilterService.GetSortForList(
                ProjectIdentifier.ProjectId,
                WorkItemEntityType.Submittal).ConfigureAwait(false);

            IsDescendingSort = await FilterService.IsDecendingSort(
                ProjectIdentifier.ProjectId,
                WorkItemEntityType.Submittal).ConfigureAwait(false);

            var canCreate = await SubmittalRoleService.CheckIfUserCanCreateSubmittals(ProjectIdentifier.ProjectId).ConfigureAwait(false);

            Device.BeginInvokeOnMainThread(() =>
            {
                IsSendingData = isSendingData;
                RaisePropertyChanged(nameof(CurrentSort));
                RaisePropertyChanged(nameof(IsDescendingSort));
                CanCreate = canCreate;
            });
        }

        /// <summary>
        /// A fresh navigation returns early because Initialize already loads the list. Only a
        /// return to an existing page reloads here.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            await TeamDialogService.AlertNewFeatures(TeamNavigationService);
            if (IsNewNavigation(parameters))
            {
                return;
            }

            // If both keys are present, the deletion branch runs, and the reload happens once.
            if (parameters.ContainsKey("SubmittalDeleted"))
            {
                Project?.AddTelemetryEvent("SubmittalsModule", "ItemList", SubmittalConstants.DeletedSubmittal);
                await UpdateListAsync("OnNavigatingTo, SubmittalDeleted", true);
            }
            else if (parameters.ContainsKey("FilterChanged"))
            {
                await UpdateListAsync("OnNavigatingTo, FilterChanged", true);
            }
        }

        /// <summary>
        /// Routes each subscribed event to its handler: sync success reloads the list, revisions
        /// swap cells, posts refresh single items, failures may remove items, quick-nav changes
        /// rebuild the footer, detail navigation updates the selection, and deletions reload the
        /// list.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Populate the UI with the data that was just updated
            subscriber
                .Subscribe<SubmittalSyncSuccessfulEvent, SubmittalSyncKey>(
                    async (SubmittalSyncKey s) => await TryUpdateFromSyncChange(s));

            subscriber
                .Subscribe<RevisionCreatedEvent, ProjectItemRevisionCreated>(
                    async (x) => await UpdateListWithRevision(x));

            subscriber
                .Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(
                    async x => await UpdateItem(x));

            subscriber
                .Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>, SyncIdentifier<ProjectItemIdentifier>>(
                    async x => await HandleSyncFailed(x));

            subscriber
                .Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Submittals));

            subscriber
                .Subscribe<ProjectItemDetailNavigatedToEvent, ProjectItemIdentifier >(async (x) => await UpdateCurrentItem(x));

            // Deletions for other projects are ignored. Only a matching ProjectIdentifier triggers
            // the reload.
            subscriber
                .Subscribe<DeleteEntityEvent, ProjectIdentifier>((x => UpdateIfCurrentProject(x, async () => await UpdateListAsync("Deleted Items", true))));
        }

        /// <summary>
        /// Will call the given action if the event identifier matches the current project
        /// </summary>
        /// <param name="identifier">Identifier passed from event subscription to ensure passed event args are against the project</param>
        /// <param name="action">Action to be performed when project ids are recognized as the same</param>
        private void UpdateIfCurrentProject(ProjectIdentifier identifier, Action action)
        {
            if (identifier.Equals(ProjectIdentifier))
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// A post for an unsaved item (ItemId 0) that is still posting is added to the list as a
        /// new cell. Any other post state change reloads the whole list.
        /// </summary>
        protected override async void OnPostStateChanged(
            ProjectItemPostStateChanged postStateChanged)
        {
            // This is to handle if logout occurred while editing, when the send is running and
            // page is unloaded (BusyContentPage cancels the service call)
            // before completing. This will cause state to be HasError but pending store send,
            // because the worker did not update the state to the correct final state since it
            // was aborted/cancelled.
            // This is not a design state, only a bug in some edge cases of loss of device connection, etc.
            base.OnPostStateChanged(postStateChanged);
            HasErrorSubmittals = postStateChanged.HasError;

            if (postStateChanged.IsPosting &&
                postStateChanged.ProjectItemIdentifier.ItemId == 0)
            {
                var newForm = await SubmittalService.GetExpandedSubmittalAsync(
                    postStateChanged.ProjectItemIdentifier,
                    Cts.Token);

                if (newForm != null)
                {
                    // ShouldAutoNavigateTo from the event decides whether the new item is also
                    // opened.
                    OnNewItemAdded(newForm, postStateChanged.ShouldAutoNavigateTo);
                }
            }
            else
            {
                await UpdateListAsync("Post complete", true);
            }

            // After an error, a user-requested submittal pull starts (no sync delay), so the list
            // is pulled again after the failed send.
            if (HasErrorSubmittals)
                SyncManager.StartBackgroundPull<Field.Models.Submittal>(userRequested: true, ProjectIdentifier);
        }
        
        /// <summary>
        /// Opens the form in Create mode with the current project.
        /// </summary>
        private async Task PushCreateEditFormModal()
        {
            // A new item starts without a client id; the project always
            // comes from this page.
            var submittalIdentifier = new ProjectItemIdentifier()
            {
                ItemClientId = default,
                ProjectIdentifier = ProjectIdentifier
            };
            Project?.AddTelemetryEvent("SubmittalsModule", "ItemList", SubmittalConstants.CreatingSubmittal);
            await TeamNavigationService.PushCreateEditFormModal(
                submittalIdentifier,
                CreateEditMode.Create);
        }

        /// <summary>
        /// Handles post events for submittals only. Other entity types are ignored, and the single
        /// affected item is fetched again and passed to OnItemUpdated.
        /// </summary>
        private async Task UpdateItem(
            ProjectItemPostStateChanged postStateChanged)
        {
            if (postStateChanged?.ProjectItemIdentifier.ItemEntityType == WorkItemEntityType.Submittal)
            {
                var updatedSubmittal = await SubmittalService.GetExpandedSubmittalAsync(postStateChanged.ProjectItemIdentifier, Cts.Token);
                OnItemUpdated(updatedSubmittal);
            }
        }

        /// <summary>
        /// A new revision replaces its predecessor. The old cell is removed on the main thread when
        /// it is in the list, and the expanded new revision is then added as a new item.
        /// </summary>
        private async Task UpdateListWithRevision(
            ProjectItemRevisionCreated projectItemRevision)
        {
            if (projectItemRevision?.PreviousProjectItemIdentifier.ItemEntityType == WorkItemEntityType.Submittal)
            {
                // Matches the previous revision by server Id only.
                var previousItem = ItemList?.FirstOrDefault(x => x.Submittal.Id == projectItemRevision.PreviousProjectItemIdentifier.ItemId);
                if (previousItem != null)
                {
                    Device.BeginInvokeOnMainThread(() => ItemList.Remove(previousItem));
                }

                var newSubmittal = await SubmittalService.GetExpandedSubmittalAsync(
                    projectItemRevision.ProjectItemIdentifier,
                    Cts.Token);

                if (newSubmittal != null)
                {
                    OnNewItemAdded(newSubmittal);
                }
            }
        }

        /// <summary>
        /// Failures for items with no server id, or when the list is empty or not loaded, are
        /// ignored. Create and generic failures drop the item both locally and from the list.
        /// Conflict failures leave the item in place.
        /// </summary>
        private async Task HandleSyncFailed(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            var itemIdentifier = syncIdentifier.Result;
            if (itemIdentifier.ItemId == 0 || ItemList == null || !ItemList.Any())
                return;

            switch(syncIdentifier.Key)
            {
                case FailedSyncKey.CreateFailed:
                case FailedSyncKey.GenericFailure:
                    await RemoveItem(itemIdentifier);
                    break;
                case FailedSyncKey.ConflictFailure:                   
                    break;
            }
        }

        /// <summary>
        /// The stored submittal is deleted even when no matching cell is in the list, so a later
        /// load does not bring it back. The cell is found by server Id.
        /// </summary>
        private async Task RemoveItem(ProjectItemIdentifier itemIdentifier)
        {
            var Item = ItemList.FirstOrDefault(x => x.Submittal.Id == itemIdentifier.ItemId);
            await SubmittalService.DeleteSubmittal(itemIdentifier); // delete to avoid re-adding on pull or initial load
            if (Item != null)
            {
                Device.BeginInvokeOnMainThread(() => ItemList.Remove(Item));
            }
        }
        #endregion

        #region Private Methods

        protected override Type SyncingContentType => typeof(Field.Models.Submittal);

        private async void RefreshSubmittals()
        {
            // When a submittal sync is already running, no second pull starts, and clearing
            // IsRequestedRefresh stops the refresh indicator at once.
            if (SyncManager.IsSyncingItem<Field.Models.Submittal>())
            {
                IsRequestedRefresh = false;
                return;
            }

            // User-requested pulls of submittals and the project run in the background, and the
            // list is reloaded from local data right away.
            SyncManager.StartBackgroundPull<Field.Models.Submittal>(true, ProjectIdentifier);
            ProjectService.StartBackgroundFetch(ProjectIdentifier, true);
            await UpdateListAsync("Pull to refresh", true);
        }

        private async Task TryUpdateFromRevisionCreation(
            ProjectItemRevisionCreated projectItemRevisionCreated)
        {
            if (projectItemRevisionCreated?.PreviousProjectItemIdentifier.ItemEntityType == WorkItemEntityType.Submittal)
            {
                await UpdateListAsync("revision", false);
            }
        }

        /// <summary>
        /// Only the Submittals sync key triggers a reload. Other submittal sync keys are ignored.
        /// </summary>
        private async Task TryUpdateFromSyncChange(SubmittalSyncKey syncKey)
        {
            if (syncKey != SubmittalSyncKey.Submittals)
                return;

            await UpdateListAsync("Submittals sync finished", true);
        }

        /// <summary>
        /// Reacts only to list-level submittal syncs (Id null). User-requested syncs drive only
        /// IsRequestedRefresh, and background syncs drive IsListSyncing and IsFetchingData.
        /// Example: a pull-to-refresh going busy sets IsRequestedRefresh true and keeps
        /// IsFetchingData, while a background pull finishing sets both IsListSyncing and
        /// IsFetchingData to false.
        /// </summary>
        protected override void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);
            if (syncStateChange.SyncType == SyncingContentType
                && syncStateChange.Id == null)
            {
                IsListSyncing = syncStateChange.IsUserRequested
                    ? IsFetchingData
                    : syncStateChange.IsBusy;

                IsRequestedRefresh = syncStateChange.IsUserRequested
                    ? syncStateChange.IsBusy
                    : IsRequestedRefresh;

                IsFetchingData = syncStateChange.IsUserRequested
                    ? IsFetchingData
                    : syncStateChange.IsBusy;

                SetFinishedState();
            }
        }

        /// <summary>
        /// Items with a send error open their detail even where the base rule would not open them,
        /// so the user can see the error.
        /// </summary>
        protected override bool ShouldNavigateToDetail(SubmittalCellViewModel itemDetail)
        {
            return base.ShouldNavigateToDetail(itemDetail) || (itemDetail != null && itemDetail.Submittal.HasSendError);
        }

        /// <summary>
        /// Stores the project identifier, sort direction and non-empty search text in the current
        /// page's navigation parameters. Initialize reads the sort direction back from them.
        /// </summary>
        private void SaveCurrentNavigationParameters()
        {
             var navParams = new NavigationParameters()
                .AddProjectIdentifierParameters(ProjectIdentifier);

            navParams.Add("IsDescendingSort", IsDescendingSort);

            if (!String.IsNullOrEmpty(Filter))
            {
                navParams.Add("Filter", Filter);
            }

            base.TeamNavigationService.UpdateCurrentPageNavParams(navParams);
        }

        /// <summary>
        /// Loads everything one list refresh needs, in order: the project and its name, the custom
        /// state resources used by cells and state filter strings, the stored filter and its
        /// displays, the sorted submittals, the error count and the last sync date.
        /// </summary>
        protected override async Task<List<Field.Models.Submittal>> GetCurrentItems(
            CancellationToken ct)
        {
            var project = await ProjectService.GetProject(
                ProjectIdentifier.ProjectId,
                ct).ConfigureAwait(false);

            Project = project;
            ProjectName = Project?.ProjectDescription;

            _customSubmittalStates = await SubmittalCustomResourceService
                .GetCustomResourcesByResourceTypeAsync(ProjectIdentifier.EnterpriseId,
                    "state",
                    ct)
                .ConfigureAwait(false);

            var currentFilter = await FilterService.GetFilterForList<SubmittalListFilter>(
                ProjectIdentifier.ProjectId,
                WorkItemEntityType.Submittal)
                .ConfigureAwait(false);

            CurrentFilter = currentFilter;
            IsFilterActive = CurrentFilter != null;
            // Each stored state is turned into display text with the custom states loaded just
            // above.
            CurrentStateFilterDisplays = CurrentFilter?.States?.Select(x => SubmittalCustomResourceService.GetStateDisplayString(x, _customSubmittalStates)).ToList();

            // The query receives only the project, sort and direction. The stored filter is used
            // here for IsFilterActive and the display strings.
            var pagedResults = await SubmittalService.GetSubmittalsAsync(
                    ProjectIdentifier.ProjectId,
                    CurrentSort,
                    IsDescendingSort,
                    ct)
                .ConfigureAwait(false);

            // Counts submittals whose send failed among the returned entities.
            SyncErrorCount = pagedResults.PagedEntities.Count(x => x.HasSendError);

            LastSyncDate = await SyncManager.GetLastSyncDate<Field.Models.Submittal>(ProjectIdentifier).ConfigureAwait(false);
            
            await SetFilterDisplayStrings();
            return pagedResults.PagedEntities;
        }

        /// <summary>
        /// Looks up display names for the filter's type and organization ids. Ids with no matching
        /// project entry are dropped, and names follow the project list's order, not the filter's.
        /// Example: a filter with types [7, 3] and project types 3, 5, 7 gives the descriptions of
        /// 3 and then 7.
        /// </summary>
        public async Task SetFilterDisplayStrings()
        {
            CurrentTypeFilterDisplays = new List<string>();
            CurrentOrganizationFilterDisplays = new List<string>();

            if (CurrentFilter?.Types != null && CurrentFilter.Types.Any())
            {
                var types = await ProjectService.GetProjectDocumentTypes(
                    ProjectIdentifier.ProjectId,
                    "SBMTL")
                    .ConfigureAwait(false);

                var currentFilterTypes = types.Where(x => CurrentFilter.Types.Contains(x.Id))
                    .Select(x => x.DocumentTypeDescription)
                    .ToList();

                CurrentTypeFilterDisplays = currentFilterTypes;
            }

            if (CurrentFilter?.Organizations != null && CurrentFilter.Organizations.Any())
            {
                var organizations = await ProjectService.GetProjectOrganizations(ProjectIdentifier.ProjectId)
                    .ConfigureAwait(false);

                var currentFilterOrganizations = organizations.Where(x => CurrentFilter.Organizations.Contains(x.Id))
                    .Select(x => x.OrganizationName)
                    .ToList();

                CurrentOrganizationFilterDisplays = currentFilterOrganizations;
            }
        }

        /// <summary>
        /// Fetches the item the detail page shows and makes it the current item here, keeping the
        /// list selection in step.
        /// </summary>
        private async Task UpdateCurrentItem(
            ProjectItemIdentifier submittalIdentifier)
        {
            var current = await SubmittalService.GetExpandedSubmittalAsync(submittalIdentifier, Cts.Token);
            await base.SetCurrentItem(current, true);
        }

        /// <summary>
        /// Case-insensitive substring match of the search text against titles. Null submittals and
        /// untitled submittals are dropped. Navigation parameters are saved on each call so the
        /// current search text is kept.
        /// </summary>
        protected override List<Field.Models.Submittal> FilterResults(List<Field.Models.Submittal> results)
        {
            SaveCurrentNavigationParameters();
            return results?.Where(submittal =>
                submittal != null &&
                submittal.Title != null &&
                submittal.Title.ToLower().Contains(Filter.ToLower())).ToList();
        }

        /// <summary>
        /// Looks up the cell by entity identity rather than by reference, so a rebuilt cell for the
        /// same submittal still reports the stored cell's selection.
        /// </summary>
        protected override bool IsItemSelected(SubmittalCellViewModel viewModel)
        {
            var vm = ItemList.Where(x => IsEntityEqualToEntityViewModel(x, viewModel?.Submittal)).FirstOrDefault();
            return vm != null && vm.IsSelected;
        }

        /// <summary>
        /// Clears the selection on every cell before marking the given one. Passing null leaves
        /// nothing selected.
        /// </summary>
        protected override void HighlightSelectedItem(SubmittalCellViewModel item)
        {
            foreach (var vm in ItemList)
            {
                vm.IsSelected = false;
            }

            if (item != null)
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// With no submittal, navigation still happens on master-detail layouts, using the Empty
        /// identifier. The returned submittal may be null.
        /// </summary>
        protected override async Task<Field.Models.Submittal> NavigateToDetailAsync(SubmittalCellViewModel itemDetail)
        {
            var submittal = itemDetail?.Submittal;
            if (submittal != null || RuntimePlatformService.ShouldUseMasterDetailPage())
            {
                var submittalIdentifier = submittal == null
                    ? ProjectItemIdentifier.Empty
                    : new ProjectItemIdentifier(submittal);
                // Kept as the identifier of the last item opened from this list.
                _submittalIdentifier = submittalIdentifier;

                if (NavigateToDetailCommand != null)
                {
                    NavigateToDetailCommand.Execute(submittalIdentifier);
                }
                else
                {
                    // The current search text is passed along to the carousel page.
                    await TeamNavigationService.PushSubmittalCarouselPage(
                        submittalIdentifier,
                        Filter);
                }
            }

            return submittal;
        }

        /// <summary>
        /// Depends on _customSubmittalStates, which GetCurrentItems fills before cells are built.
        /// </summary>
        protected override SubmittalCellViewModel CreateItemViewModel(Field.Models.Submittal item) =>
            new SubmittalCellViewModel(item, SubmittalService, SubmittalCustomResourceService, AppSettingService.CurrentUserGlobalUserId, _customSubmittalStates);

        /// <summary>
        /// Matches on the server Id when the cell has one, and otherwise falls back to ClientId.
        /// Example: a cell with Id 0 and an entity with Id 42 that share a ClientId are equal, so
        /// the saved item replaces its unsaved cell.
        /// </summary>
        protected override bool IsEntityEqualToEntityViewModel(SubmittalCellViewModel vmItem, Field.Models.Submittal entity) =>
            vmItem?.Submittal != null && entity != null &&
                               ((vmItem.Submittal.Id != 0 &&
                                 vmItem.Submittal.Id == entity.Id) ||
                                 (vmItem.Submittal.ClientId == entity.ClientId));

        protected override bool DidItemUpdate(SubmittalCellViewModel viewModel, Field.Models.Submittal newEntity)
        {
            // Note: Does not keep pending state for preexisting vms (only for additions)
            Task.Run(viewModel.SetPendingSync);
            // A change is detected only by UpdatedDateTime. An entity with the same timestamp
            // keeps its existing cell.
            return viewModel?.Submittal?.UpdatedDateTime != newEntity?.UpdatedDateTime;
        }

        /// <summary>
        /// Saves the sort option and direction for the project, then reloads the list in the new
        /// order.
        /// </summary>
        private async void SortList()
        {
            // None is neither saved nor applied to the list.
            if (CurrentSort == PullQueryParams.SortOption.None)
                return;

            await FilterService.SaveSortForList(
                ProjectIdentifier.ProjectId,
                WorkItemEntityType.Submittal,
                (int)CurrentSort,
                IsDescendingSort);

            await UpdateListAsync("Sort", false);
        }

        /// <summary>
        /// Records a telemetry event and opens the filter page. When the page is navigated back to
        /// with FilterChanged set, OnNavigatedTo reloads the list.
        /// </summary>
        private async void GoToFilterPage()
        {
            Project?.AddTelemetryEvent("SubmittalsModule", "ItemList", SubmittalConstants.FilteringSubmittalList);
            await TeamNavigationService.PushSubmittalFilters(ProjectIdentifier);
        }

        /// <summary>
        /// Back from this list goes to the to-do list.
        /// </summary>
        protected override void GoBack()
        {
            base.TeamNavigationService.PushToDoList();
        }
        #endregion
    }
}
