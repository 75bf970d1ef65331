/*
 * Drives the paginated submittal log: the base list view model calls the overrides here to set
 * presets, load the saved filter, build pull parameters, read a page from the local store, pull a
 * page from the server and wrap each submittal in a cell view model. PullSearchParams is the
 * shared query state: SetupPullFilter builds it from the current page, page size, search text,
 * sort and saved filter, and both the local read and the remote pull use it. Every service call
 * shares the token of the one CancellationTokenSource made in the constructor. Post-state and
 * sync-failure events adjust the loaded cells in place, and navigation parameters coming back from
 * other pages remove deleted items or reload after a filter change.
 */
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.SubmittalModule.Sync.Interfaces;
using Field.Models.PullQueryParams;
using Field;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.SubmittalModule.Services;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.SubmittalModule.Sync.Processors;
using Field.Mobile.SubmittalModule.ViewModels.Controls;
using Field.Mobile.SubmittalModule.Views.Controls;
using Field.Models;
using Prism.Common;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    public class SubmittalPaginatedLogViewModel : BasePaginatedListViewModel<Submittal, SubmittalCellViewModel, SubmittalSyncProcessor, ISubmittalNavigationService>
    {
        protected override Type SyncingContentType => typeof(Submittal);
        protected override WorkItemEntityType WorkItemEntityType => WorkItemEntityType.Submittal;

        private ISubmittalSyncProcessor _submittalSyncProcessor;
        private ISubmittalService _submittalService;
        private ISubmittalRoleService _roleService;
        private ISubmittalCustomResourceService _submittalCustomResourceService;
        private ISubmittalPaginationService _submittalPaginationService;
        private QuickNavigationFooterViewModel _quickNavFooterViewModel;
        private DataTemplate _entityDataTemplate;
        private SubmittalListFilter _currentFilter;
        private PaginatedPullQueryParams<SubmittalListFilter> _pullSearchParams;
        private ICommand _navigateToDetailCommand;
        /// <summary>
        /// Holds the identifier last passed to detail navigation; PushCreateEditFormModal copies
        /// its ItemClientId into the identifier it opens the create form with.
        /// </summary>
        private ProjectItemIdentifier _submittalIdentifier;

        /// <summary>
        /// Unity property injection; the constructor also assigns SubmittalSyncProcessor and
        /// SubmittalService, but RoleService, SubmittalCustomResourceService and
        /// SubmittalPaginationService are set only through injection in this class.
        /// </summary>
        [Dependency]
        public ISubmittalSyncProcessor SubmittalSyncProcessor
        {
            get { return _submittalSyncProcessor; }
            set { SetProperty(ref _submittalSyncProcessor, value); }
        }

        [Dependency]
        public ISubmittalService SubmittalService
        {
            get { return _submittalService; }
            set { SetProperty(ref _submittalService, value); }
        }

        [Dependency]
        public ISubmittalRoleService RoleService
        {
            get { return _roleService; }
            set { SetProperty(ref _roleService, value); }
        }

        [Dependency]
        public ISubmittalCustomResourceService SubmittalCustomResourceService
        {
            get { return _submittalCustomResourceService; }
            set { SetProperty(ref _submittalCustomResourceService, value); }
        }

        [Dependency]
        public ISubmittalPaginationService SubmittalPaginationService
        {
            get { return _submittalPaginationService; }
            set { SetProperty(ref _submittalPaginationService, value); }
        }

        /// <summary>
        /// Filled by Initialize and handed to every cell in CreateItemViewModel; cells created
        /// before that load finishes receive null.
        /// </summary>
        private List<CustomResourceString> _customSubmittalStates = default;

        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get { return _quickNavFooterViewModel; }
            set { SetProperty(ref _quickNavFooterViewModel, value); }
        }

        public override DataTemplate EntityDataTemplate
        {
            get { return _entityDataTemplate; }
            set { SetProperty(ref _entityDataTemplate, value); }
        }

        public SubmittalListFilter CurrentFilter
        {
            get { return _currentFilter; }
            set { SetProperty(ref _currentFilter, value); }
        }

        public PaginatedPullQueryParams<SubmittalListFilter> PullSearchParams
        {
            get { return _pullSearchParams; }
            set
            {
                // Equals skips the change notification when the new params equal the current ones,
                // by reference unless the type overrides Equals.
                if (Equals(PullSearchParams, value))
                    return;

                _pullSearchParams = value;
                RaisePropertyChanged(nameof(PullSearchParams));
            }
        }

        public ICommand NavigateToDetailCommand
        {
            get { return _navigateToDetailCommand; }
            set { SetProperty(ref _navigateToDetailCommand, value); }
        }

        /// <summary>
        /// Created once in the constructor; its token is passed to every service call that takes
        /// one, and nothing in this class cancels or replaces it.
        /// </summary>
        private CancellationTokenSource _cts;
        protected CancellationTokenSource Cts
        {
            get => _cts;
            set => SetProperty(ref _cts, value);
        }

        public SubmittalPaginatedLogViewModel(INavigationService navigationService,
                                ISubmittalNavigationService teamNavigationService,
                                IEventAggregator eventAggregator,
                                INavigationMenuViewModel navigationMenuViewModel,
                                ILogger logger,
                                ISubmittalSyncProcessor submitttalSyncProcessor,
                                ISubmittalService submittalService,
                                IConnectionService connectionService,
                                ICustomResourceStringService customResourceStringService,
                                IAppSettingService appSettingService,
                                IProjectService projectService,
                                IHostedModuleService hostedModuleService) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, true)
        {
            SubmittalSyncProcessor = submitttalSyncProcessor;
            SubmittalService = submittalService;
            ConnectionService = connectionService;

            // The template builds a new SubmittalCell for each item the list shows.
            EntityDataTemplate = new DataTemplate(() => new SubmittalCell());

            // The footer's tabs are generated for the submittals item; QuickNavChangedEvent
            // regenerates them later.
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService, customResourceStringService, appSettingService, projectService, hostedModuleService, ProjectNavigationItem.Submittals);

            Cts = new CancellationTokenSource();

            // Opens the create form; PushCreateEditFormModal does nothing unless CanCreateEntity
            // is true.
            RightButtonCommand = new Command(async () => await PushCreateEditFormModal());
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // ConfigureAwait(false) means the states may be stored off the UI thread, after base
            // initialization has already run.
            _customSubmittalStates = await SubmittalCustomResourceService.GetCustomResourcesByResourceTypeAsync(ProjectIdentifier.EnterpriseId, "state", Cts.Token).ConfigureAwait(false);
        }

        protected override string GetPluralModuleName()
        {
            return ModuleNames.Submittals;
        }

        /// <summary>
        /// Returns one page plus the count of all matching local submittals; PullSearchParams is
        /// whatever SetupPullFilter last built, so the page and filter follow that snapshot.
        /// </summary>
        public async Task<PagedEntitiesAndEntireQueryCount<Submittal>> GetPagedEntitiesLocally()
        {
            return await SubmittalService.GetSubmittalsAsync(ProjectIdentifier.ProjectId, CurrentSort, IsDescendingSort, Cts.Token, PullSearchParams).ConfigureAwait(false);
        }

        protected override async Task<int> GetPagedEntitiesRemotely()
        {
            // Pulls the same page window from the server with the same params, returning the int
            // the pagination service gives.
            return await SubmittalPaginationService.PullPaginatedSubmittals(ProjectIdentifier, Cts.Token, PullSearchParams).ConfigureAwait(false);
        }

        protected override async Task SetupFilter()
        {
            // IsFilterActive becomes true whenever a saved filter exists for this project and
            // entity type, even one with no criteria set.
            CurrentFilter = await FilterService.GetFilterForList<SubmittalListFilter>(ProjectIdentifier.ProjectId, WorkItemEntityType.Submittal).ConfigureAwait(false);
            IsFilterActive = CurrentFilter != null;

            await SetFilterDisplayStrings();
        }

        protected async Task SetFilterDisplayStrings()
        {
            // Type, organization and date displays are reset to empty lists first, so displays from
            // a previous filter do not remain when the new one has no such criteria.
            CurrentTypeFilterDisplays = new List<string>();
            CurrentOrganizationFilterDisplays = new List<string>();
            CurrentDateFilterDisplays = new List<string>();
            // Unlike the other three displays, the state display becomes null when there is no
            // filter or it has no states.
            CurrentStateFilterDisplays = CurrentFilter?.States?.Select(x => x.ToString()).ToList();

            // The date display is only assigned when a due date is set. Otherwise it stays empty.
            if (CurrentFilter?.DueDate != null)
            {
                var dateFilterToDisplayConverter = new DateFilterToDisplayConverter();
                CurrentDateFilterDisplays = new List<string>
                {
                    (string)dateFilterToDisplayConverter.Convert(CurrentFilter.DueDate, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)
                };
            }

            if (CurrentFilter?.Types?.Any() is true)
            {
                // Display names follow the order of the project's document types, not the filter's
                // order, and filter ids missing from the project list are dropped.
                var projectDocumentTypes = await ProjectService.GetProjectDocumentTypes(ProjectIdentifier.ProjectId, "SBMTL").ConfigureAwait(false);
                var typeDisplays =
                        projectDocumentTypes
                        .Where(x => CurrentFilter.Types.Contains(x.Id))
                        .Select(x => x.DocumentTypeDescription)
                        .ToList();

                CurrentTypeFilterDisplays = typeDisplays;
            }

            if (CurrentFilter?.Organizations?.Any() is true)
            {
                // Same lookup for organizations: ids in the filter with no matching project
                // organization produce no display.
                var projectOrgs = await ProjectService.GetProjectOrganizations(ProjectIdentifier.ProjectId).ConfigureAwait(false);
                var organizationDisplays = projectOrgs.Where(x => CurrentFilter.Organizations.Contains(x.Id)).Select(x => x.OrganizationName).ToList();

                CurrentOrganizationFilterDisplays = organizationDisplays;
            }
        }

        protected override async void OnPostStateChanged(ProjectItemPostStateChanged postStateChanged)
        {
            // The base handler runs first; the error flag set next also decides the background
            // pull at the end.
            base.OnPostStateChanged(postStateChanged);

            HasErroredEntities = postStateChanged.HasError;

            // A save announces its submittal as posting (SubmittalService.SaveSubmittalAsync), new
            // (ItemId 0) or edited; that case is reconciled here, so the list shows the submittal as
            // saved. Finished posts are left to the base handler.
            if (postStateChanged.IsPosting)
            {
                //check to see if this submittal belongs in the current list
                var currentSearchParams = PullSearchParams?.GetShallowCloneWithOnlyFilterandSearch();
                // Membership is checked by client id, because a new submittal has no server id yet.
                bool isSubmittalIsCurrentList = await SubmittalService.IsSubmittalInFilteredList(postStateChanged.ProjectItemIdentifier.ProjectId, Cts.Token, currentSearchParams, postStateChanged.ProjectItemIdentifier.ItemClientId).ConfigureAwait(false);

                // A submittal the list shows already is refreshed in place (below), so a tablet's
                // pane stays on it.
                if (isSubmittalIsCurrentList && !LoadedEntityViewModels.Any(x => x.Submittal.ClientId == postStateChanged.ProjectItemIdentifier.ItemClientId))
                {
                    //we have to pull the actual submittal from the db, because it has been saved at this point
                    var submittal = await SubmittalService.GetExpandedSubmittalAsync(postStateChanged.ProjectItemIdentifier, Cts.Token).ConfigureAwait(false);

                    // When the saved submittal cannot be read back, nothing is added to the list.
                    if (submittal != null)
                    {
                        // Removal before adding relies on IsEntityEqualToEntityViewModel, which
                        // matches the old local copy by client id.
                        OnItemRemoved(submittal); //remove old local entity, this one will have a minID

                        OnNewItemAdded(submittal, postStateChanged.ShouldAutoNavigateTo); //add new entity, correctly ordered, also, possibly auto-navigate to the detail page
                        currentSearchParams = null;
                    }
                }
                else
                {
                    // When the item is shown already or does not belong in the filtered list, a
                    // cell already showing it is refreshed in place rather than dropped.
                    var submittalCell = LoadedEntityViewModels.FirstOrDefault(x => x.Submittal.ClientId == postStateChanged.ProjectItemIdentifier.ItemClientId);

                    if (submittalCell != null)
                    {
                        var submittal = await SubmittalService.GetExpandedSubmittalAsync(postStateChanged.ProjectItemIdentifier, Cts.Token).ConfigureAwait(false);
                        OnItemUpdated(submittal);
                    }
                }
            }

            // Any post error reported by the event starts a background pull of this project's
            // submittals.
            if (HasErroredEntities)
                SyncManager.StartBackgroundPull<Submittal>(true, ProjectIdentifier);
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // The event payload is ignored; each posted item event only asks the list to load more
            // cell view models.
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(async x => await AddMoreEntityViewModelsToTheCollectionView());
            subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>, SyncIdentifier<ProjectItemIdentifier>>(async x => await HandleSyncFailed(x));
            subscriber.Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Submittals));
            // Deletions are acted on only when the event's project is the one this list shows.
            subscriber.Subscribe<DeleteEntityEvent, ProjectIdentifier>(x => UpdateIfCurrentProject(x, async () => await RemoveItemsFromlist()));
        }

        protected override async Task<List<Submittal>> GetFilteredList()
        {
            // Unlike the paged reads, this query takes no page, sort or search parameters.
            return await SubmittalService.GetFilteredSubmittalsAsync(ProjectIdentifier.ProjectId, Cts.Token).ConfigureAwait(false);
        }

        private async Task HandleSyncFailed(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            var itemIdentifier = syncIdentifier.Result;

            // An item with server id 0 never reached the server, so the cell lookup by Id below
            // could not find it.
            if (itemIdentifier.ItemId == 0) return;

            if (syncIdentifier.Key == FailedSyncKey.HttpCallUpdateError || syncIdentifier.Key == FailedSyncKey.HttpCallPostError)
            {
                // The local copy is deleted even when no cells are loaded; the list update
                // afterwards is skipped in that case.
                await SubmittalService.DeleteSubmittal(itemIdentifier);
            }

            if (LoadedEntityViewModels?.Any() is true)
            {
                // Collection changes are marshalled to the main thread because this handler may
                // run after awaits that left it. Example: key HttpCallPostError with ItemId 42
                // deletes submittal 42 locally, then removes the cell whose Submittal.Id is 42.
                Device.BeginInvokeOnMainThread(() =>
                {
                    switch (syncIdentifier.Key)
                    {
                        case FailedSyncKey.HttpCallPostError:
                        case FailedSyncKey.HttpCallUpdateError:
                            var itemInvalid = LoadedEntityViewModels.FirstOrDefault(x => x.Submittal.Id == itemIdentifier.ItemId);
                            if (itemInvalid != null)
                            {
                                LoadedEntityViewModels.Remove(itemInvalid);
                            }
                            break;
                        default:
                            //We can't get back to a specific item from this sync failure.
                            //If an existing item fails to post an update, we still want it to persist in the list view.
                            break;
                    }
                });
            }
        }

        protected override async Task<Submittal> NavigateToDetailAsync(SubmittalCellViewModel itemDetail)
        {
            var submittal = itemDetail?.Submittal;

            // On a master-detail layout navigation also happens with no item, using
            // ProjectItemIdentifier.Empty; on other layouts a null item does nothing.
            if (submittal != null || RuntimePlatformService.ShouldUseMasterDetailPage())
            {
                var submittalIdentifier = submittal == null ? ProjectItemIdentifier.Empty : new ProjectItemIdentifier(submittal);

                _submittalIdentifier = submittalIdentifier;

                // An assigned NavigateToDetailCommand takes precedence over pushing the carousel
                // page, which receives the current search text.
                if (NavigateToDetailCommand != null)
                {
                    NavigateToDetailCommand.Execute(submittalIdentifier);
                }
                else
                {
                    await TeamNavigationService.PushSubmittalCarouselPage(submittalIdentifier, Filter);
                }
            }

            // The returned submittal is null when the cell or its submittal was null.
            return submittal;
        }

        private async Task PushCreateEditFormModal()
        {
            if (CanCreateEntity)
            {
                // Cleared before the await so a second tap cannot open a second form;
                // OnNavigatedTo and SetPresets set it again from the role check.
                CanCreateEntity = false;
                var submittalIdentifier = new ProjectItemIdentifier()
                {
                    ItemClientId = _submittalIdentifier.ItemClientId,
                    ProjectIdentifier = ProjectIdentifier
                };

                await TeamNavigationService.PushCreateEditFormModal(submittalIdentifier, CreateEditMode.Create);
            }
        }

        protected override SubmittalCellViewModel CreateItemViewModel(Submittal item)
        {
            // Each cell gets the current user's global id and the custom states loaded in
            // Initialize.
            return new SubmittalCellViewModel(item, SubmittalService, SubmittalCustomResourceService, AppSettingService.CurrentUserGlobalUserId, _customSubmittalStates);
        }

        public PaginatedPullQueryParams<SubmittalListFilter> BuildPaginatedPullQueryParams()
        {
            // Skip is a page offset: CurrentPage 2 with EntitiesPerPull 50 gives Skip 100 and Top
            // 50; a null search becomes an empty string.
            var query = new PaginatedPullQueryParams<SubmittalListFilter>
            {
                Top = EntitiesPerPull,
                Skip = CurrentPage * EntitiesPerPull,
                Search = Filter ?? "",
                Sort = CurrentSort,
                IsDescendingingSort = IsDescendingSort,
                EntityFilter = CurrentFilter ?? null,

            };

            return query;
        }

        protected override async Task GoToFilterPage()
        {
            await TeamNavigationService.PushSubmittalFilters(ProjectIdentifier);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            //this is the ViewModel's entry point (BasePageViewModel) so do not remove the base page | Don't put code above OnNavigatedTo. Ever. Not even a log message. :)
            base.OnNavigatedTo(parameters);

            // The role check runs on every navigation, including new ones that return right after
            // it.
            CanCreateEntity = await RoleService.CheckIfUserCanCreateSubmittals(ProjectIdentifier.ProjectId, Cts.Token);

            // The parameter handling below is only for navigation back to an existing page, not
            // for new navigation.
            if (this.IsNewNavigation(parameters))
                return;

            // A deletion takes precedence: when both parameters are present, the filter change is
            // not reloaded.
            if (parameters.TryGetParameter("SubmittalDeleted", out Guid deletedSubmittalClientId))
            {
                var submittalCell = LoadedEntityViewModels.FirstOrDefault(a => a.Submittal.ClientId == deletedSubmittalClientId);

                if (submittalCell != null)
                    OnItemRemoved(submittalCell.Submittal);
            }

            //Filter was changed | Refresh the data
            else if (parameters.ContainsKey("FilterChanged"))
            {
                // A changed filter discards the loaded pages and starts again from a fresh pull.
                await ResetAndPullFreshPaginatedList().ConfigureAwait(false);
            }
        }

        protected override void SetupPullFilter()
        {
            // Rebuilds the params from the current page, sort and filter; the local and remote
            // page reads both use this value.
            PullSearchParams = BuildPaginatedPullQueryParams();
        }

        protected override bool ShouldNavigateToDetail(SubmittalCellViewModel itemDetail)
        {
            // Submittals pending send or with a send error also open the detail page; Submittal is
            // read without a null check.
            return base.ShouldNavigateToDetail(itemDetail)
            || (itemDetail != null && (itemDetail.Submittal.IsPendingSend || itemDetail.Submittal.HasSendError));
        }

        protected override bool IsEntityEqualToEntityViewModel(SubmittalCellViewModel vmItem, Submittal entity)
        {
            // A nonzero server Id match wins, otherwise client ids must match. Example: a cell
            // with Id 0 and client id X equals an entity with Id 17 and client id X, so a newly
            // saved submittal replaces its local copy.
            return vmItem != null && entity != null && ((vmItem.Submittal.Id != 0 && vmItem.Submittal.Id == entity.Id) ||
                                                        vmItem.Submittal.ClientId == entity.ClientId);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            //this is critical | Don't put code above OnNavigatedFrom. Ever. :)
            base.OnNavigatedFrom(parameters);
        }

        protected override async Task SetPresets()
        {
            // Sets the page size that BuildPaginatedPullQueryParams uses for Top and Skip.
            EntitiesPerPull = 50;
            ProjectName = await ProjectService.GetProjectName(ProjectIdentifier.ProjectId).ConfigureAwait(false);
            // This role check passes no cancellation token, unlike the one in OnNavigatedTo.
            CanCreateEntity = await RoleService.CheckIfUserCanCreateSubmittals(ProjectIdentifier.ProjectId);

            // The notifications are raised on the main thread because the awaits above used
            // ConfigureAwait(false).
            Device.BeginInvokeOnMainThread(() =>
            {
                RaisePropertyChanged(nameof(ProjectName));
                RaisePropertyChanged(nameof(CanCreateEntity));
            });
        }

        protected override async Task<List<Submittal>> GetLocalEntitiesAndCount()
        {
            var entitiesAndCount = await GetPagedEntitiesLocally();
            // LocalEntityCount is the total across all pages, not the size of the returned page.
            LocalEntityCount = entitiesAndCount.EntireCount;
            return entitiesAndCount.PagedEntities;
        }

        protected override async Task PostPullUpdates()
        {
            // Counts send errors only among cells loaded so far, read on the main thread where the
            // collection is changed.
            await Device.InvokeOnMainThreadAsync(() => SyncErrorCount = LoadedEntityViewModels.Count(x => x.Submittal.HasSendError));
            LastSyncDate = await SyncManager.GetLastSyncDate<Submittal>(ProjectIdentifier).ConfigureAwait(false);
        }
    }
}
