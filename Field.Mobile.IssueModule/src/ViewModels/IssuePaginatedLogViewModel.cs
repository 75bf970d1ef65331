/*
 * Drives a paged list of one project's issues: pages are read from the local issue service or
 * pulled through the sync processor, each issue becomes an IssueCellViewModel, and the loaded
 * cells are kept in step with posting, sync-failure, workflow and delete events. The generic base
 * list calls the overrides here. SetupPullFilter builds PullSearchParams from the page, search
 * text, sort and CurrentFilter, and the local fetch, the remote pull and the posting check all
 * read that object together with the shared Cts token. SetupFilter loads the saved filter and its
 * display strings, SetPresets sets page size, project name and create permission, and
 * PostPullUpdates refreshes error counts and the last sync date after a pull.
 */
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Mobile.IssueModule.Sync.Interfaces;
using Field.Mobile.IssueModule.Sync.Processors;
using Field.Mobile.IssueModule.ViewModels.Controls;
using Field.Mobile.IssueModule.Views.Controls;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Field.Mobile.Common.Settings;
using Field.Models.Enums;
using System.Threading.Tasks;
using System.Threading;
using Field.Models.PullQueryParams;
using Unity;
using Prism.Navigation;
using Prism.Events;
using Common.Events;
using Field.DTOs.Enums;

namespace Field.Mobile.IssueModule.ViewModels
{
    /// <summary>
    /// Specialises the generic paged list for Issue entities shown as IssueCellViewModel cells,
    /// pulled by the issue sync processor and opened through the issue navigation service.
    /// </summary>
    public class IssuePaginatedLogViewModel :
        BasePaginatedListViewModel<Issue, IssueCellViewModel, IssueSyncProcessor, IIssueNavigationService>
    {
        private IIssueSyncProcessor _issueSyncProcessor;

        /// <summary>
        /// Marked for Unity property injection and also assigned in the constructor; the setter
        /// raises no change notification when the same instance is assigned again.
        /// </summary>
        [Dependency]
        public IIssueSyncProcessor IssueSyncProcessor
        {
            get => _issueSyncProcessor;
            set 
            {
                if (Equals(_issueSyncProcessor, value)) return;
                _issueSyncProcessor = value;
                RaisePropertyChanged(nameof(IssueSyncProcessor));
            }
        }

        private IIssueService _issueService;

        [Dependency]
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

        private IIssueRoleService _roleService;

        /// <summary>
        /// The constructor never sets this, so it depends on Unity property injection;
        /// OnNavigatedTo and SetPresets read it to decide CanCreateEntity.
        /// </summary>
        [Dependency]
        public IIssueRoleService RoleService
        {
            get => _roleService;
            set
            {
                if (Equals(_roleService, value)) return;
                _roleService = value;
                RaisePropertyChanged(nameof(RoleService));
            }
        }

        private QuickNavigationFooterViewModel _quickNavFooterViewModel;

        /// <summary>
        /// Built in the constructor for the Issues tab, and its tabs are regenerated whenever a
        /// QuickNavChangedEvent arrives.
        /// </summary>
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

        protected override Type SyncingContentType => typeof(Issue);

        /// <summary>
        /// Identifies Issue as the work item kind; SetupFilter passes the same value when loading
        /// the saved filter.
        /// </summary>
        protected override WorkItemEntityType WorkItemEntityType => WorkItemEntityType.Issue;

        private DataTemplate _entityDataTemplate;
        public override DataTemplate EntityDataTemplate
        {
            get => _entityDataTemplate;
            set
            {
                if (Equals(_entityDataTemplate, value)) return;
                _entityDataTemplate = value;
                RaisePropertyChanged(nameof(EntityDataTemplate));
            }
        }

        IssueListFilter _currentFilter;
        /// <summary>
        /// Null when the project has no saved issue filter; SetupFilter derives IsFilterActive from
        /// it, and BuildPaginatedPullQueryParams copies it into EntityFilter.
        /// </summary>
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

        PaginatedPullQueryParams<IssueListFilter> _pullSearchParams;
        /// <summary>
        /// Null until SetupPullFilter first runs, which is why the posting check reads it with a
        /// null-conditional call.
        /// </summary>
        public PaginatedPullQueryParams<IssueListFilter> PullSearchParams
        {
            get => _pullSearchParams;
            set
            {
                if (Equals(_pullSearchParams, value)) return;
                _pullSearchParams = value;
                RaisePropertyChanged(nameof(PullSearchParams));
            }
        }

        private ICommand _navigateToDetailCommand;

        /// <summary>
        /// Not assigned in this class; when something sets it, NavigateToDetailAsync hands the
        /// identifier to it instead of pushing the carousel page.
        /// </summary>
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

        private CancellationTokenSource _cts;
        /// <summary>
        /// Created once in the constructor and passed to every service call here except the filter
        /// load; this class never cancels or replaces it.
        /// </summary>
        protected CancellationTokenSource Cts
        {
            get => _cts;
            set
            {
                if (Equals(_cts, value)) return;
                _cts = value;
                RaisePropertyChanged(nameof(Cts));
            }
        }

        /// <summary>
        /// The resource string, app setting, project and hosted module services are passed only to
        /// the footer view model.
        /// </summary>
        public IssuePaginatedLogViewModel(INavigationService navigationService,
             IIssueNavigationService teamNavigationService, IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel, ILogger logger, IIssueSyncProcessor issueSyncProcessor,
            IIssueService issueService, IConnectionService connectionService, ICustomResourceStringService customResourceStringService,
            IAppSettingService appSettingService, IProjectService projectService, IHostedModuleService hostedModuleService)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, true)
        {
            IssueSyncProcessor = issueSyncProcessor;
            IssueService = issueService;
            ConnectionService = connectionService;

            EntityDataTemplate = new DataTemplate(() => new IssueCell());
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(base.TeamNavigationService, customResourceStringService, appSettingService, projectService, hostedModuleService, ProjectNavigationItem.Issues, null);

            Cts = new CancellationTokenSource();

            // The create button goes through PushCreateEditFormModal, which does nothing while
            // CanCreateEntity is false.
            RightButtonCommand = new Command(async () => await PushCreateEditFormModal());
        }

        protected override string GetPluralModuleName()
        {
            return ModuleNames.Issues;
        }

        /// <summary>
        /// Returns one page of issues together with the count of every matching issue, using the
        /// current sort and PullSearchParams for paging, search and filter.
        /// </summary>
        public async Task<PagedEntitiesAndEntireQueryCount<Issue>> GetPagedEntitiesLocally()
        {
            return await IssueService.GetIssuesForProjectAsync(ProjectIdentifier.ProjectId, CurrentSort, IsDescendingSort, Cts.Token, PullSearchParams).ConfigureAwait(false);
        }

        protected override async Task<int> GetPagedEntitiesRemotely()
        {
            // Passes userRequested as false and the same PullSearchParams, so the remote page
            // matches the local one; the integer result goes straight back to the base class.
            return await IssueSyncProcessor.PullIssueList(ProjectIdentifier, userRequested: false, token: Cts.Token, searchParams: PullSearchParams).ConfigureAwait(false);
        }

        protected override async Task SetupFilter()
        {
            // Uses a default token, so cancelling Cts does not stop the filter load.
            CurrentFilter = await FilterService.GetFilterForList<IssueListFilter>(ProjectIdentifier.ProjectId, WorkItemEntityType.Issue, default(CancellationToken)).ConfigureAwait(false);
            IsFilterActive = CurrentFilter != null;
            await SetFilterDisplayStrings();
        }

        /// <summary>
        /// Rebuilds the chip text for the active filter. Type, organisation and date lists are
        /// reset to empty on each call, so values from an earlier filter never linger, while the
        /// state list becomes null when there is no filter or no states. Type and organisation ids
        /// are resolved against the project's lists and ids not found there are dropped: filter
        /// types {3, 7} against project types with ids 3 and 5 give one description.
        /// </summary>
        protected async Task SetFilterDisplayStrings()
        {
            CurrentTypeFilterDisplays = new List<string>();
            CurrentOrganizationFilterDisplays = new List<string>();
            CurrentDateFilterDisplays = new List<string>();
            CurrentStateFilterDisplays = CurrentFilter?.States?.Select(x => x.ToString())?.ToList();
            if (CurrentFilter?.DueDate != null)
            {
                var converter = new DateFilterToDisplayConverter();
                // The date display is set only when the filter has a due date. Without one, it
                // stays empty, so a removed date filter is no longer shown.
                CurrentDateFilterDisplays = new List<string> { (string)converter.Convert(CurrentFilter.DueDate,typeof(string),null, System.Globalization.CultureInfo.CurrentCulture) };
            }
            if (CurrentFilter?.Types != null && CurrentFilter.Types.Any())
            {
                // Only document types listed under "ISSUE" are fetched, and only when the filter
                // names at least one type.
                var typeList = await this.ProjectService.GetProjectDocumentTypes(this.ProjectIdentifier.ProjectId, "ISSUE").ConfigureAwait(false);
                CurrentTypeFilterDisplays = typeList.Where(x => CurrentFilter.Types.Contains(x.Id)).Select(x => x.DocumentTypeDescription).ToList();
            }
            if (CurrentFilter?.Organizations != null && CurrentFilter.Organizations.Any())
            {
                var orgList = await this.ProjectService.GetProjectOrganizations(this.ProjectIdentifier.ProjectId).ConfigureAwait(false);
                CurrentOrganizationFilterDisplays = orgList.Where(x => CurrentFilter.Organizations.Contains(x.Id)).Select(x => x.OrganizationName).ToList();
            }
        }

        /// <summary>
        /// Two paths. An item still posting with no server id is shown only if it passes the
        /// current search and filter, and is then removed and re-added with the event's
        /// auto-navigate flag. Any other state change refreshes a loaded cell, found by client id,
        /// from the expanded issue.
        /// </summary>
        protected override async void OnPostStateChanged(ProjectItemPostStateChanged postStateChanged)
        {
            base.OnPostStateChanged(postStateChanged);
            HasErroredEntities = postStateChanged.HasError;

            if (postStateChanged.IsPosting && postStateChanged.ProjectItemIdentifier.ItemId == default)
            {
                // The clone keeps only filter and search, so the match test is not limited to the
                // page the list has reached.
                var shallowFilterParams = PullSearchParams?.GetShallowCloneWithOnlyFilterandSearch();
                var isInFilteredList = await IssueService.IsIssueInFilteredList(postStateChanged.ProjectItemIdentifier.ProjectId, Cts.Token, shallowFilterParams, postStateChanged.ProjectItemIdentifier.ItemClientId).ConfigureAwait(false);

                if (isInFilteredList)
                {
                    var updatedIssue = await IssueService.GetExpandedIssueAsync(postStateChanged.ProjectItemIdentifier, Cts.Token);
                    if (updatedIssue != null)
                    {
                        // Removed first and then added, using the freshly read expanded issue for
                        // both calls.
                        OnItemRemoved(updatedIssue);
                        OnNewItemAdded(updatedIssue, postStateChanged.ShouldAutoNavigateTo);
                    }
                }
            }
            else
            {
                // Matched by client id because a newly posted issue may not yet carry a server id.
                var issueCell = LoadedEntityViewModels.FirstOrDefault(issueCell => issueCell.Issue.ClientId == postStateChanged.ProjectItemIdentifier.ItemClientId);
                if (issueCell != null)
                {
                    var updatedissue = await IssueService.GetExpandedIssueAsync(postStateChanged.ProjectItemIdentifier, Cts.Token);
                    OnItemUpdated(updatedissue);
                }
            }
        }

        /// <summary>
        /// Navigates when a cell has an issue, or on master-detail layouts even with none, in which
        /// case ProjectItemIdentifier.Empty is sent. Returns the issue, which is null when no cell
        /// was given.
        /// </summary>
        protected override async Task<Issue> NavigateToDetailAsync(IssueCellViewModel itemDetail)
        {
            var issue = itemDetail?.Issue;

            if (issue != null || RuntimePlatformService.ShouldUseMasterDetailPage())
            {
                var issueIdentifier = issue == null ? ProjectItemIdentifier.Empty : new ProjectItemIdentifier(issue);
                // The last opened identifier is kept here.
                _issueIdentifier = issueIdentifier;

                if (NavigateToDetailCommand != null)
                {
                    NavigateToDetailCommand.Execute(issueIdentifier);
                }
                else
                {
                    // The carousel receives the current search text, not the structured filter.
                    await TeamNavigationService.PushIssueCarouselPage(issueIdentifier, Filter, false);
                }
            }

            return issue;
        }

        private ProjectItemIdentifier _issueIdentifier;
        /// <summary>
        /// CanCreateEntity is cleared before the await so a second tap cannot push another form;
        /// OnNavigatedTo sets it again from the role check when the page is shown anew.
        /// </summary>
        private async Task PushCreateEditFormModal()
        {
            if (CanCreateEntity)
            {
                CanCreateEntity = false;
                // A new issue starts with an empty client id, not that of the last opened one.
                var issueIdentifier = new ProjectItemIdentifier { ItemClientId = Guid.Empty, ProjectIdentifier = ProjectIdentifier };
                await TeamNavigationService.PushCreateEdit(issueIdentifier, CreateEditMode.Create);
            }
        }
        

        /// <summary>
        /// Each cell gets the issue service and the current user's global id along with the issue.
        /// </summary>
        protected override IssueCellViewModel CreateItemViewModel(Issue item)
        {
            return new IssueCellViewModel(item, IssueService, AppSettingService.CurrentUserGlobalUserId);
        }

        /// <summary>
        /// Example: with EntitiesPerPull 50 and CurrentPage 2, Top is 50 and Skip is 100, so page 0
        /// starts at the first record. A null search becomes an empty string.
        /// </summary>
        public PaginatedPullQueryParams<IssueListFilter> BuildPaginatedPullQueryParams()
        {
            return new PaginatedPullQueryParams<IssueListFilter>
            {
                Top = EntitiesPerPull,
                Skip = CurrentPage * EntitiesPerPull,
                Search = Filter ?? "",
                Sort = CurrentSort,
                IsDescendingingSort = IsDescendingSort,
                EntityFilter = CurrentFilter
            };
        }

        protected override async Task GoToFilterPage()
        {
            await TeamNavigationService.PushIssueFilters(ProjectIdentifier);
        }

        /// <summary>
        /// The create permission is checked on every arrival, so create is re-enabled after
        /// returning from the form. A first navigation stops there. On a return, a deleted-issue id
        /// removes its cell and takes precedence; otherwise a FilterChanged key resets the list and
        /// pulls afresh.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            CanCreateEntity = await RoleService.CheckIfUserHasCreateIssueRoleAsync(ProjectIdentifier.ProjectId);

            if (IsNewNavigation(parameters)) return;

            if (!IsNewNavigation(parameters))
            {
                if (parameters.TryGetParameter("IssueDeleted", out Guid deletedIssueClientId))
                {
                    var issueCell = LoadedEntityViewModels.FirstOrDefault(issueCell => issueCell.Issue.ClientId == deletedIssueClientId);
                    if (issueCell != null) OnItemRemoved(issueCell.Issue);
                }
                else if (parameters.ContainsKey("FilterChanged"))
                {
                    await ResetAndPullFreshPaginatedList(false).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Events for other projects are ignored by the post and delete handlers; workflow and
        /// detail-navigation events refresh the single issue named in the event.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
             subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(async x => {
                // Any post event for this project triggers loading more cells, alongside the
                // per-item handling in OnPostStateChanged.
                if (x.ProjectItemIdentifier.ProjectIdentifier.Equals(ProjectIdentifier)) await AddMoreEntityViewModelsToTheCollectionView(false);
            });

            subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>, SyncIdentifier<ProjectItemIdentifier>>(async (x) => await HandleSyncFailed(x));

            subscriber.Subscribe<StartWorkflowActionEvent, ProjectItemIdentifier>(async (x) => await UpdateItem(x));

            subscriber.Subscribe<ProjectItemDetailNavigatedToEvent, ProjectItemIdentifier>(async (x) => await UpdateItem(x));

            subscriber.Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Issues));

            subscriber.Subscribe<DeleteEntityEvent, ProjectIdentifier>(x => UpdateIfCurrentProject(x, async () => await RemoveItemsFromlist()));
        }

        /// <summary>
        /// Passes null as the filter argument, unlike the paged reads, which pass PullSearchParams.
        /// </summary>
        protected override async Task<List<Issue>> GetFilteredList()
        {
            return await IssueService.GetFilteredIssuesForProjectAsync(this.ProjectIdentifier.ProjectId, Cts.Token, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Acts only on items that already have a server id. For a failed attachment create or
        /// upload it deletes the issue locally and removes the cell with that id; other failure
        /// keys leave the list unchanged.
        /// </summary>
        private async Task HandleSyncFailed(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            var itemIdentifier = syncIdentifier.Result;
            if (itemIdentifier.ItemId != 0L)
            {
                if (syncIdentifier.Key == FailedSyncKey.CreateFieldAttachment || syncIdentifier.Key == FailedSyncKey.UploadFileAttachment)
                {
                    await IssueService.DeleteIssue(itemIdentifier.ItemId);
                }

                if (LoadedEntityViewModels != null && LoadedEntityViewModels.Any())
                {
                    // The removal runs on the main thread because the loaded collection feeds the
                    // bound list view.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        switch (syncIdentifier.Key)
                        {
                            case FailedSyncKey.CreateFieldAttachment:
                            case FailedSyncKey.UploadFileAttachment:
                                var isueCell = LoadedEntityViewModels.FirstOrDefault(x => x.Issue.Id == itemIdentifier.ItemId);
                                if (isueCell != null)
                                {
                                    LoadedEntityViewModels.Remove(isueCell);
                                }                                
                                break;
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Issues the service returns as null are skipped, so the cell keeps its previous data.
        /// </summary>
        private async Task UpdateItem(ProjectItemIdentifier itemIdentifier)
        {
            // Expanded, as the list reads them: a plain read has no type description for the cell.
            var issue = await IssueService.GetExpandedIssueAsync(itemIdentifier, Cts.Token).ConfigureAwait(false);

            if (issue != null) OnItemUpdated(issue);
        }

        /// <summary>
        /// Called by the base class before fetching, so both local and remote reads see the current
        /// page, search, sort and filter.
        /// </summary>
        protected override void SetupPullFilter()
        {
            PullSearchParams = BuildPaginatedPullQueryParams();
        }

        /// <summary>
        /// Pending or failed sends also open the detail page, even when the base rule would not.
        /// </summary>
        protected override bool ShouldNavigateToDetail(IssueCellViewModel itemDetail)
        {
            return base.ShouldNavigateToDetail(itemDetail) || (itemDetail != null && (itemDetail.Issue.IsPendingSend || itemDetail.Issue.HasSendError));
        }

        /// <summary>
        /// Server ids are compared only when the cell has a non-zero id; otherwise client ids
        /// decide. Example: a cell with id 0 and client id A matches an entity with id 42 and
        /// client id A, while two unposted issues with different client ids do not match.
        /// </summary>
        protected override bool IsEntityEqualToEntityViewModel(IssueCellViewModel vmItem, Issue entity)
        {
            return vmItem != null && entity != null && ((vmItem.Issue.Id != default && vmItem.Issue.Id == entity.Id) || vmItem.Issue.ClientId == entity.ClientId);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Pages are 50 issues. Name and permission are read away from the UI thread, so their
        /// change notifications are raised afterwards on the main thread.
        /// </summary>
        protected override async Task SetPresets()
        {
            this.EntitiesPerPull = 50;

            this.ProjectName = await this.ProjectService.GetProjectName(this.ProjectIdentifier.ProjectId).ConfigureAwait(false);
            this.CanCreateEntity = await this.RoleService.CheckIfUserHasCreateIssueRoleAsync(ProjectIdentifier.ProjectId);

            Device.BeginInvokeOnMainThread(() =>
            {
                RaisePropertyChanged(nameof(ProjectName));
                RaisePropertyChanged(nameof(CanCreateEntity));
            });
        }

        /// <summary>
        /// Stores the total matching count in LocalEntityCount and hands only the current page to
        /// the base class.
        /// </summary>
        protected override async Task<List<Issue>> GetLocalEntitiesAndCount()
        {
            var entitiesAndCount = await GetPagedEntitiesLocally();
            LocalEntityCount = entitiesAndCount.EntireCount;
            return entitiesAndCount.PagedEntities;
        }

        /// <summary>
        /// HasErroredEntities covers all of the user's issues, while SyncErrorCount counts only
        /// loaded cells, and is computed on the main thread because the collection is UI-bound.
        /// </summary>
        protected override async Task PostPullUpdates()
        {
            this.HasErroredEntities = await this.IssueService.UserHasErroredIssues().ConfigureAwait(false);
            await Device.InvokeOnMainThreadAsync(() => this.SyncErrorCount = LoadedEntityViewModels.Count(x => x.Issue.HasSendError));
            this.LastSyncDate = await this.SyncManager.GetLastSyncDate<Issue>(this.ProjectIdentifier).ConfigureAwait(false);
        }
    }
}
