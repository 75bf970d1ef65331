/*
 * Drives the issue list page for one project: it loads issues with the saved sort and filter,
 * turns each into a cell view model, and keeps the cells current as syncs, posts and deletions are
 * reported. Initialize reads the project identifier from the navigation parameters, loads sort and
 * create permission, and lets the navigation guard abort before any background fetch or list load
 * starts. The overridden hooks give the base list class its loading, text filtering, entity
 * matching and change detection, so list refreshes all go through UpdateListAsync. Event
 * subscriptions and the lazily built commands feed back into that same refresh path or change a
 * single cell in place. ProjectIdentifier must be set before anything that reads ProjectId runs.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Constants;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Mobile.IssueModule.ViewModels.Controls;
using Field.Models;
using Field.Models.PullQueryParams;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.Mobile.Common.Sync;
using FailedSyncKey = Common.Events.FailedSyncKey;
using Xamarin.Forms;

namespace Field.Mobile.IssueModule.ViewModels
{
    public class IssueListViewModel : ItemListBaseViewModel<Issue, IssueCellViewModel, IIssueNavigationService>
    {
        /// <summary>
        /// Guards create so repeated taps push only one create page; CreateNewIssue clears it, and
        /// Initialize and OnNavigatedTo set it again when the page is shown.
        /// </summary>
        private bool _canSelectCreate;

        private IHostedModuleService _hostedModuleService;
        public IHostedModuleService HostedModuleService
        {
            get => _hostedModuleService;
            set
            {
                if (Equals(_hostedModuleService, value)) return;
                _hostedModuleService = value;
                RaisePropertyChanged(nameof(HostedModuleService));
            }
        }

        private IProjectService _projectService;
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value)) return;
                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        private IIssueService _issueService;
        public IIssueService IssueService
        {
            get => _issueService;
            set
            {
                if (Equals(_issueService, value)) return;
                _issueService = value;
                RaisePropertyChanged(nameof(IssueService));
            }
        }

        private IIssueRoleService _issueRoleService;
        public IIssueRoleService IssueRoleService
        {
            get => _issueRoleService;
            set
            {
                if (Equals(_issueRoleService, value)) return;
                _issueRoleService = value;
                RaisePropertyChanged(nameof(IssueRoleService));
            }
        }

        private IListFilterService _filterService;
        public IListFilterService FilterService
        {
            get => _filterService;
            set
            {
                if (Equals(_filterService, value)) return;
                _filterService = value;
                RaisePropertyChanged(nameof(FilterService));
            }
        }

        private IListPageNavigationGuard _listPageNavigationGuard;
        public IListPageNavigationGuard ListPageNavigationGuard
        {
            get => _listPageNavigationGuard;
            set
            {
                if (Equals(_listPageNavigationGuard, value)) return;
                _listPageNavigationGuard = value;
                RaisePropertyChanged(nameof(ListPageNavigationGuard));
            }
        }

        private IConnectionService _connectionService;
        public IConnectionService ConnectionService
        {
            get => _connectionService;
            set
            {
                if (Equals(_connectionService, value)) return;
                _connectionService = value;
                RaisePropertyChanged(nameof(ConnectionService));
            }
        }
        /// <summary>
        /// Holds the identifier of the last issue opened through NavigateToDetailAsync, or
        /// ProjectItemIdentifier.Empty when a master-detail layout opened the detail with no issue.
        /// </summary>
        private ProjectItemIdentifier _issueIdentifier;

        private ProjectIdentifier _projectIdentifier;
        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set
            {
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectIdentifier, value)) return;
                _projectIdentifier = value;
                // Also raises a change for SaveCurrentNavigationParametersCommand, whose action
                // builds parameters from this identifier, so bindings re-read it after the project
                // changes.
                RaisePropertyChanged(nameof(SaveCurrentNavigationParametersCommand));
                RaisePropertyChanged(nameof(ProjectIdentifier));
            }
        }

        private QuickNavigationFooterViewModel _quickNavFooter;
        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get => _quickNavFooter;
            set
            {
                if (Equals(_quickNavFooter, value)) return;
                _quickNavFooter = value;
                RaisePropertyChanged(nameof(QuickNavFooterViewModel));
            }
        }
        private Project _project;
        public Project Project
        {
            get => _project;
            set
            {
                if (Equals(_project, value)) return;
                _project = value;
                RaisePropertyChanged(nameof(Project));
            }
        }

        private string _projectName;
        public string ProjectName
        {
            get => _projectName;
            set
            {
                if (string.Equals(_projectName, value, StringComparison.Ordinal)) return;
                _projectName = value;
                RaisePropertyChanged(nameof(ProjectName));
            }
        }

        /// <summary>
        /// When a host sets this command, NavigateToDetailAsync executes it with the issue
        /// identifier instead of pushing the carousel page.
        /// </summary>
        private ICommand _navigateToDetailCommand;

        public ICommand NavigateToDetailCommand
        {
            get => _navigateToDetailCommand;
            set
            {
                if (Equals(_navigateToDetailCommand, value)) return;
                _navigateToDetailCommand = value;
                RaisePropertyChanged(nameof(NavigateToDetailCommand));
            }
        }

        private bool _isListSyncing;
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

        private bool _hasErrorIssues;
        public bool HasErrorIssues
        {
            get => _hasErrorIssues;
            set
            {
                if (_hasErrorIssues == value) return;
                _hasErrorIssues = value;
                RaisePropertyChanged(nameof(HasErrorIssues));
            }
        }

        private bool _canCreateIssue;
        public bool CanCreateIssue
        {
            get => _canCreateIssue;
            set
            {
                if (_canCreateIssue == value) return;
                _canCreateIssue = value;
                RaisePropertyChanged(nameof(CanCreateIssue));
            }
        }

        private bool _isPickingSort;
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

        private IssueListFilter _currentFilter;
        public IssueListFilter CurrentFilter
        {
            get => _currentFilter;
            set
            {
                if (Equals(_currentFilter, value)) return;
                _currentFilter = value;
                RaisePropertyChanged(nameof(CurrentFilter));
            }
        }

        private List<string> _currentTypeFilterDisplays;
        /// <summary>
        /// Descriptions of the document types chosen in the current filter. SetFilterDisplayStrings
        /// always assigns a new list, and list equality here is by reference, so every rebuild
        /// raises a change.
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
        /// Organization names chosen in the current filter, rebuilt the same way as the type
        /// displays.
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

        /// <summary>
        /// Starts as next milestone due date, descending, until SetInitialState loads the saved
        /// choice. Because it is declared with new, it hides the base member and is reached only
        /// through this type.
        /// </summary>
        private PullQueryParams.SortOption _currentSort = PullQueryParams.SortOption.NextMilestoneDueDate;
        public new PullQueryParams.SortOption CurrentSort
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
        public new bool IsDescendingSort
        {
            get => _isDescendingSort;
            set
            {
                if (_isDescendingSort == value) return;
                _isDescendingSort = value;
                RaisePropertyChanged(nameof(IsDescendingSort));
            }
        }

        private ICommand _saveCurrentNavigationParametersCommand;
        /// <summary>
        /// Each command is created on first access and then cached, so bindings always get the same
        /// instance.
        /// </summary>
        public ICommand SaveCurrentNavigationParametersCommand =>
            _saveCurrentNavigationParametersCommand ??
            (_saveCurrentNavigationParametersCommand = new Command(SaveCurrentNavigationParameters));

        private ICommand _refreshIssueListCommand;
        public ICommand RefreshIssueListCommand =>
            _refreshIssueListCommand ??
            (_refreshIssueListCommand = new Command(RefreshIssues));

        private ICommand _actionCommand;
        public ICommand ActionCommand =>
            _actionCommand ??
            (_actionCommand = new Command(CreateNewIssue));

        private ICommand _navigateToUnsentIssuesCommand;
        /// <summary>
        /// Opens the list of items that are currently syncing.
        /// </summary>
        public ICommand NavigateToUnsentIssuesCommand =>
            _navigateToUnsentIssuesCommand ??
            (_navigateToUnsentIssuesCommand = new Command(async () => await TeamNavigationService.PushCurrentlySyncingList()));

        private ICommand _changeSortCommand;
        /// <summary>
        /// Only opens the sort picker; SortCommand applies the chosen sort.
        /// </summary>
        public ICommand ChangeSortCommand =>
            _changeSortCommand ?? (_changeSortCommand = new Command(() => IsPickingSort = true));

        private ICommand _sortCommand;
        public ICommand SortCommand =>
            _sortCommand ?? (_sortCommand = new Command(SortList));

        private ICommand _changeFilterCommand;
        public ICommand ChangeFilterCommand =>
            _changeFilterCommand ??
            (_changeFilterCommand = new Command(GoToFilterPage));

        public IssueListViewModel(INavigationService navigationService,
                                  IIssueNavigationService teamNavigationService,
                                  IEventAggregator eventAggregator,
                                  INavigationMenuViewModel navigationMenuViewModel,
                                  ILogger logger,
                                  ICustomResourceStringService customResourceStringService,
                                  IAppSettingService appSettingService,
                                  IProjectService projectService,
                                  IHostedModuleService hostedModuleService,
                                  IIssueService issueService,
                                  IIssueRoleService issueRoleService,
                                  IListFilterService listFilterService,
                                  IListPageNavigationGuard listPageNavigationGuard,
                                  IConnectionService connectionService) : 
            base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, true)
        {
            // Services are stored through the property setters, so each assignment also raises a
            // change notification.
            HostedModuleService = hostedModuleService;
            ProjectService = projectService;
            IssueService = issueService;
            IssueRoleService = issueRoleService;
            FilterService = listFilterService;
            ListPageNavigationGuard = listPageNavigationGuard;
            ConnectionService = connectionService;
            // The footer is built with Issues as its navigation item so that tab belongs to this
            // page.
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService, customResourceStringService, appSettingService, projectService, hostedModuleService, ProjectNavigationItem.Issues);
        }

        /// <summary>
        /// Wires sync and page events to list updates: a finished issue sync reloads, a failed item
        /// sync may delete and drop a cell, a failed list sync leaves for the to-do list, workflow
        /// actions and deletes force a reload, and opening a detail page sets the current item.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            subscriber.Subscribe<IssueSyncSuccessfulEvent, IssueSyncKey>(async s => await TryUpdateFromSyncChange(s));

            subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>, SyncIdentifier<ProjectItemIdentifier>>(async x => await RemoveItem(x));
            // Delivered on the UI thread because the handler navigates.
            subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectEntityListIdentifier>>, SyncIdentifier<ProjectEntityListIdentifier>>(ListSyncFailed, ThreadOption.UIThread);

            subscriber.Subscribe<StartWorkflowActionEvent, ProjectItemIdentifier>(async x => await UpdateListAsync("WorkflowAction", true));
            subscriber.Subscribe<ProjectItemDetailNavigatedToEvent, ProjectItemIdentifier>(async x => await UpdateCurrentItem(x));

            subscriber.Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Issues));

            // Delete events for other projects are ignored, so only a delete in the shown project
            // forces a reload.
            subscriber.Subscribe<DeleteEntityEvent, ProjectIdentifier>(x => UpdateIfCurrentProject(x, async () => await UpdateListAsync("Deleted Items", true)));
        }

        /// <summary>
        /// Runs the action only when the given identifier equals the page's project identifier.
        /// </summary>
        private void UpdateIfCurrentProject(ProjectIdentifier identifier, Action action)
        {
            if (identifier.Equals(ProjectIdentifier))
            {
                action();
            }
        }

        /// <summary>
        /// Order matters: the project identifier must be read before SetInitialState and the guard
        /// use it, and when the guard reports it handled navigation the method returns before any
        /// background fetch or list load. IsFetchingData starts as the online state, so offline
        /// starts do not show a fetch in progress.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _canSelectCreate = true;
            IsFetchingData = ConnectionService.IsOnline();

            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);
            await SetInitialState().ConfigureAwait(false);
            var bailToListPage = await ListPageNavigationGuard.TriggeredDuringStart(ProjectIdentifier, TeamNavigationService, this, WorkItemEntityType.Issues);
            if (bailToListPage) return;
            ProjectService.StartBackgroundFetch(ProjectIdentifier);
            SyncManager.StartBackgroundPull<Issue>(false, ProjectIdentifier);
            await UpdateListAsync(nameof(Initialize));
        }

        /// <summary>
        /// Loads the pending-send state, the saved sort and the create-issue role, then applies
        /// them on the main thread. The saved sort is stored as an int and cast back to SortOption.
        /// The sort setters may already have raised changes off the UI thread, so both are raised
        /// again on the main thread.
        /// </summary>
        private async Task SetInitialState()
        {
            var isSendingData = await SyncManager.CheckAnyPendingSendAndOnline();

            CurrentSort = (PullQueryParams.SortOption) await FilterService.GetSortForList(ProjectIdentifier.ProjectId, WorkItemEntityType.Issues);
            IsDescendingSort = await FilterService.IsDecendingSort(ProjectIdentifier.ProjectId, WorkItemEntityType.Issues);

            var canCreateIssue = await IssueRoleService.CheckIfUserHasCreateIssueRoleAsync(ProjectIdentifier.ProjectId);

            Device.BeginInvokeOnMainThread(() =>
            {
                IsSendingData = isSendingData;
                RaisePropertyChanged(nameof(CurrentSort));
                RaisePropertyChanged(nameof(IsDescendingSort));
                CanCreateIssue = canCreateIssue;

            });
        }

        /// <summary>
        /// New navigations are handled by Initialize and return early. On a return to this page,
        /// create is enabled again, and the list is force-reloaded, with a telemetry event, when
        /// the parameters carry IssueDeleted or FilterChanged; IssueDeleted wins if both are
        /// present.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            await TeamDialogService.AlertNewFeatures(TeamNavigationService);
            if (IsNewNavigation(parameters)) return;

            _canSelectCreate = true;
            if (parameters.ContainsKey("IssueDeleted"))
            {
                Project?.AddTelemetryEvent("IssueModule", "ItemList", IssueConstants.DeletedIssue);
                await UpdateListAsync("OnNavigatingTo, IssueDeleted", true);
            }
            else if (parameters.ContainsKey("FilterChanged"))
            {
                Project?.AddTelemetryEvent("IssueModule", "ItemList", IssueConstants.FilteredIssueList);
                await UpdateListAsync("OnNavigatingTo, FilterChanged", true);
            }
        }

        /// <summary>
        /// Clears the selection on every cell, and does nothing when the list has not been built
        /// yet.
        /// </summary>
        public void UnHighlightItems()
        {
            if (ItemList != null)
            {
                foreach (var item in ItemList)
                {
                    item.IsSelected = false;
                }
            }
        }


        /// <summary>
        /// Clears every cell first, so at most one cell stays selected; a null item leaves none
        /// selected.
        /// </summary>
        protected override void HighlightSelectedItem(IssueCellViewModel item)
        {
            foreach (var i in ItemList)
            {
                i.IsSelected = false;
            }

            if (item != null)
            {
                item.IsSelected = true;
            }
        }

        /// <summary>
        /// Issues waiting to send or with a send error may always be opened, even when the base
        /// rule would decline.
        /// </summary>
        protected override bool ShouldNavigateToDetail(IssueCellViewModel itemDetail)
        {
            return base.ShouldNavigateToDetail(itemDetail) || (itemDetail != null && (itemDetail.Issue.IsPendingSend || itemDetail.Issue.HasSendError));
        }

        /// <summary>
        /// Navigates when there is an issue, or when the platform uses a master-detail page, in
        /// which case an empty identifier is sent. The current text filter goes to the carousel
        /// page. The issue, possibly null, is returned to the caller.
        /// </summary>
        protected override async Task<Issue> NavigateToDetailAsync(IssueCellViewModel itemDetail)
        {
            var issue = itemDetail?.Issue;
            if (issue != null || RuntimePlatformService.ShouldUseMasterDetailPage())
            {
                var issueIdentifier = issue == null ? ProjectItemIdentifier.Empty : new ProjectItemIdentifier(issue);
                _issueIdentifier = issueIdentifier;

                if (NavigateToDetailCommand != null)
                    NavigateToDetailCommand.Execute(issueIdentifier);
                else
                    await TeamNavigationService.PushIssueCarouselPage(issueIdentifier, Filter, false);
            }

            return issue;
        }

        /// <summary>
        /// The identifier has an empty client id and the current project, and the create/edit page
        /// receives it. Only the first tap goes through until the gate is reset.
        /// </summary>
        private async void CreateNewIssue()
        {
            if (_canSelectCreate)
            {
                _canSelectCreate = false;

                ProjectItemIdentifier issueIdentifier = new ProjectItemIdentifier
                {
                    ItemClientId = Guid.Empty,
                    ProjectIdentifier = ProjectIdentifier,
                };

                Project?.AddTelemetryEvent("IssueModule", "ItemList", IssueConstants.CreatingIssue);
                await TeamNavigationService.PushCreateEdit(issueIdentifier);
            }
        }

        /// <summary>
        /// Runs as the list's data source: it loads the project and its name, the error flag and
        /// the saved filter, then the issues in the current sort order, the count of those with
        /// send errors and the last sync date. The filter display strings are built last. With
        /// ConfigureAwait(false) these setters may run off the UI thread. IsFilterActive is true
        /// whenever a saved filter exists, whatever it contains.
        /// </summary>
        protected override async Task<List<Issue>> GetCurrentItems(CancellationToken ct)
        {
            Project = await ProjectService.GetProject(ProjectIdentifier.ProjectId, ct).ConfigureAwait(false);
            ProjectName = Project?.ProjectDescription;

            HasErrorIssues = await IssueService.UserHasErroredIssues().ConfigureAwait(false);
            CurrentFilter = await FilterService.GetFilterForList<IssueListFilter>(ProjectIdentifier.ProjectId, WorkItemEntityType.Issues).ConfigureAwait(false);
            IsFilterActive = CurrentFilter != null;

            var issueList = await IssueService.GetIssuesForProjectAsync(ProjectIdentifier.ProjectId, CurrentSort, IsDescendingSort, ct).ConfigureAwait(false);
            // Counts only the entities in the returned page.
            SyncErrorCount = issueList.PagedEntities.Count(x => x.HasSendError);
            LastSyncDate = await SyncManager.GetLastSyncDate<Issue>(ProjectIdentifier).ConfigureAwait(false);

            await SetFilterDisplayStrings();

            return issueList.PagedEntities;
        }

        /// <summary>
        /// Both display lists are reset first, so with no filter, or with empty selections, they
        /// end up empty. Names are looked up only for selections that have entries. For example,
        /// filter Types {3, 7} against project types 3, 5 and 7 yields two descriptions in the
        /// project's order; selected ids missing from the project are dropped.
        /// </summary>
        public async Task SetFilterDisplayStrings()
        {
            CurrentTypeFilterDisplays = new List<string>();
            CurrentOrganizationFilterDisplays = new List<string>();

            if (CurrentFilter?.Types != null && CurrentFilter.Types.Any())
            {
                var types = await ProjectService.GetProjectDocumentTypes(ProjectIdentifier.ProjectId, "ISSUE").ConfigureAwait(false);
                var currentFilterTypes =
                    types.Where(x => CurrentFilter.Types.Contains(x.Id))
                        .Select(x => x.DocumentTypeDescription).ToList();
                CurrentTypeFilterDisplays = currentFilterTypes;
            }

            if (CurrentFilter?.Organizations != null && CurrentFilter.Organizations.Any())
            {
                var organizations = await ProjectService.GetProjectOrganizations(ProjectIdentifier.ProjectId).ConfigureAwait(false);
                var currentFilterOrganizations =
                    organizations.Where(x => CurrentFilter.Organizations.Contains(x.Id))
                        .Select(x => x.OrganizationName).ToList();
                CurrentOrganizationFilterDisplays = currentFilterOrganizations;
            }
        }

        protected override IssueCellViewModel CreateItemViewModel(Issue item)
        {
            // The current user's global id is passed so each cell can be built for that user.
            return new IssueCellViewModel(item, IssueService, AppSettingService.CurrentUserGlobalUserId);
        }

        protected override bool IsEntityEqualToEntityViewModel(IssueCellViewModel vmItem, Issue entity)
        {
            // A cell matches an entity by server Id when the cell has one, or else by ClientId.
            // Example: a cell with Id 0 and ClientId A matches an entity with Id 42 and ClientId
            // A, so a local issue that has since received a server id still pairs with its cell.
            return vmItem != null && entity != null && ((vmItem.Issue.Id != 0 && vmItem.Issue.Id == entity.Id) || vmItem.Issue.ClientId == entity.ClientId);
        }

        protected override List<Issue> FilterResults(List<Issue> results)
        {
            // The navigation parameters are saved on every filter pass so the current search text
            // goes with the page.
            SaveCurrentNavigationParameters();
            // Case-insensitive substring match on the title, and issues with no title are dropped.
            // Example: the filter "Leak" keeps "Roof leak". A null results list returns null.
            return results?.Where(issue => issue != null && issue.Title != null &&
                                           issue.Title.ToLower().Contains(Filter.ToLower())).ToList();
        }

        protected override bool DidItemUpdate(IssueCellViewModel viewModel, Issue newEntity)
        {
            // Starts the cell's pending-sync refresh on the thread pool without waiting for it.
            Task.Run(viewModel.SetPendingSync);
            // An entity that is pending send or has a send error always counts as updated;
            // otherwise only a changed update time or a changed state does.
            var didUpdate = ((viewModel.Issue.UpdatedDateTime != newEntity.UpdatedDateTime
                             || newEntity.IsPendingSend
                             || newEntity.HasSendError)
                             || viewModel.Issue.State != newEntity.State);
            return didUpdate;
        }

        /// <summary>
        /// Only syncs of issues are handled. A sync with no item id is a list-level sync; it sets
        /// IsListSyncing, which follows the fetch flag for user-requested syncs and the busy flag
        /// otherwise. User-requested syncs drive IsRequestedRefresh and background syncs drive
        /// IsFetchingData. Example: a busy background pull sets IsFetchingData true and leaves
        /// IsRequestedRefresh as it was.
        /// </summary>
        protected override void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);
            if (syncStateChange.SyncType != SyncingContentType)
                return;

            if (syncStateChange.Id == null)
            {
                IsListSyncing = syncStateChange.IsUserRequested ? IsFetchingData : syncStateChange.IsBusy;
            }

            IsRequestedRefresh = syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsRequestedRefresh;
            IsFetchingData = !syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsFetchingData;
            SetFinishedState();
        }

        /// <summary>
        /// Issue posts only: the error flag comes from the event, then the expanded issue is
        /// reloaded. An existing cell is replaced at the same index; otherwise the issue is added,
        /// possibly with auto-navigation. If the issue cannot be loaded, nothing in the list
        /// changes.
        /// </summary>
        protected override async void OnPostStateChanged(ProjectItemPostStateChanged postStateChanged)
        {
            base.OnPostStateChanged(postStateChanged);

            if (postStateChanged.ProjectItemIdentifier.ItemEntityType == WorkItemEntityType.Issues)
            {
                HasErrorIssues = postStateChanged.HasError;
                var issue = await IssueService.GetExpandedIssueAsync(postStateChanged.ProjectItemIdentifier, Cts.Token);

                if (issue == null) return;
                var itemViewModelInList = GetCellFromList(postStateChanged.ProjectItemIdentifier);

                if (itemViewModelInList != null)
                {
                    var itemViewModel = CreateItemViewModel(issue);
                    var index = ItemList.IndexOf(itemViewModelInList);
                    UpdateProjectItem(index, itemViewModel);
                }
                else
                {
                    OnNewItemAdded(issue, postStateChanged.ShouldAutoNavigateTo);
                }
            }
        }

        public IssueCellViewModel GetCellFromList(ProjectItemIdentifier projectItemIdentifier)
        {
            // A cell with a server Id is compared only by ItemId and one without by ClientId.
            // Unlike IsEntityEqualToEntityViewModel, there is no fallback to the client id.
            return ItemList.FirstOrDefault(entity => entity.Issue.Id != 0 ? entity.Issue.Id == projectItemIdentifier.ItemId : entity.Issue.ClientId == projectItemIdentifier.ItemClientId);
        }

        private async Task TryUpdateFromSyncChange(IssueSyncKey syncKey)
        {
            // Only the Finished key reloads; other sync keys are ignored.
            if (syncKey != IssueSyncKey.Finished) return;
            await UpdateListAsync("Issues sync finished");
        }

        /// <summary>
        /// The sync type that OnSyncChanged accepts.
        /// </summary>
        protected override Type SyncingContentType => typeof(Issue);

        /// <summary>
        /// While an issue sync is already running, pull-to-refresh only clears its indicator.
        /// Otherwise it starts a user-requested pull and a forced project fetch, then reloads the
        /// local list.
        /// </summary>
        private async void RefreshIssues()
        {
            var currentlySyncingIssue = SyncManager.IsSyncingItem<Issue>();
            if (currentlySyncingIssue)
            {
                IsRequestedRefresh = false;
                return;
            }
            else
            {
                SyncManager.StartBackgroundPull<Issue>(true, ProjectIdentifier);
                ProjectService.StartBackgroundFetch(ProjectIdentifier, true);
                await UpdateListAsync("Pull to refresh");
            }
        }

        private async Task RemoveItem(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            var itemIdentifier = syncIdentifier.Result;
            // Acts only for server-known issues (nonzero ItemId) when the list has cells.
            if (itemIdentifier.ItemId != 0 && itemIdentifier.ItemEntityType == WorkItemEntityType.Issues && ItemList?.Any() == true)
            {
                switch (syncIdentifier.Key)
                {
                    case FailedSyncKey.Failed:
                    case FailedSyncKey.Conflict:
                        // The cell is found before the local delete. The delete runs even when no
                        // cell matches; the match decides only whether a cell is removed, and that
                        // removal runs on the main thread.
                        var issue = ItemList.FirstOrDefault(x => x.Issue.Id == itemIdentifier.ItemId);
                        await IssueService.DeleteIssue(itemIdentifier.ItemId);
                        if (issue != null)
                        {
                            Device.BeginInvokeOnMainThread(() => ItemList.Remove(issue));
                        }
                        break;
                    // Not-owner failures leave both the stored issue and its cell in place.
                    case FailedSyncKey.NotOwner:
                        break;
                }
            }
        }

        /// <summary>
        /// Only a plain failure of this project's issue list sync leads to the to-do list; other
        /// keys, projects or entity types are ignored.
        /// </summary>
        private void ListSyncFailed(SyncIdentifier<ProjectEntityListIdentifier> projectEntityListIdentifier)
        {
            if (projectEntityListIdentifier.Key == FailedSyncKey.Failed && projectEntityListIdentifier.Result.ProjectIdentifier.Equals(ProjectIdentifier) && projectEntityListIdentifier.Result.WorkItemEntityType == WorkItemEntityType.Issues)
            {
                TeamNavigationService.PushToDoList();
            }
        }

        private void SaveCurrentNavigationParameters()
        {
            // Stores the project and any non-empty search text as the current page's navigation
            // parameters, under the filter key from TimeCardConstants.
            INavigationParameters parameters = new NavigationParameters().AddProjectIdentifierParameters(ProjectIdentifier);

            if (!string.IsNullOrEmpty(Filter))
            {
                parameters.Add(TimeCardConstants.Filter, Filter);
            }

            TeamNavigationService.UpdateCurrentPageNavParams(parameters);
        }

        /// <summary>
        /// A sort of None is ignored. Otherwise the choice is saved for this project's issue list
        /// before reloading, so SetInitialState restores it next time.
        /// </summary>
        private async void SortList()
        {
            if (CurrentSort == PullQueryParams.SortOption.None) return;
            await FilterService.SaveSortForList(ProjectIdentifier.ProjectId, WorkItemEntityType.Issues, (int) CurrentSort, IsDescendingSort);
            await UpdateListAsync("Sort", false);
        }

        private async void GoToFilterPage()
        {
            // When the filter page returns with FilterChanged, OnNavigatedTo reloads the list.
            Project?.AddTelemetryEvent("IssueModule", "ItemList", IssueConstants.FilteringIssueList);
            await TeamNavigationService.PushIssueFilters(ProjectIdentifier);
        }

        /// <summary>
        /// Loads the expanded issue opened in the detail page and makes it the list's current item.
        /// </summary>
        private async Task UpdateCurrentItem(ProjectItemIdentifier issueIdentifier)
        {
            var current = await IssueService.GetExpandedIssueAsync(issueIdentifier, Cts.Token);
            await SetCurrentItem(current, true);
        }

        /// <summary>
        /// Back leaves for the to-do list rather than the previous page.
        /// </summary>
        protected override void GoBack()
        {
            TeamNavigationService.PushToDoList();
        }
    }
}
