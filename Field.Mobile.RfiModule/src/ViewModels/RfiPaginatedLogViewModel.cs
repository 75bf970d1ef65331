/*
 * Shows a project's RFIs as a paged log and keeps it current. Each page is read from the local RFI
 * service or pulled through the RFI sync processor, using query parameters built from the current
 * page, search text, sort and saved filter. Events from the aggregator reload, re-add or drop
 * single cells as RFIs are posted, answered, forwarded, sent, deleted or fail to sync. One
 * CancellationTokenSource, created in the constructor, supplies the token for every service and
 * sync call here. The protected overrides are hooks that the generic paginated base class calls.
 */
using Common.Events;
using Unity;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Models;
using Field.Models.PullQueryParams;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.RfiModule.Sync.Interfaces;
using Field.Mobile.RfiModule.ViewModels.Controls;
using Field.Mobile.RfiModule.Services.Interfaces;
using Grid = Xamarin.Forms.Grid;

namespace Field.Mobile.RfiModule.ViewModels
{
    /// <summary>
    /// Fills in the generic paginated list for Rfi models, with RfiCell item view models, the RFI
    /// sync processor and RFI navigation.
    /// </summary>
    public class RfiPaginatedLogViewModel : BasePaginatedListViewModel<Models.Rfi, RfiCell, Sync.Processors.RfiSyncProcessor, IRfiNavigationService>
    {
        private Field.Mobile.RfiModule.Sync.Interfaces.IRfiSyncProcessor _rfiSyncProcessor;
        /// <summary>
        /// The constructor sets this property, and it is also open to Unity property injection. The
        /// setter raises a change notification only when the instance differs.
        /// </summary>
        [Dependency]
        public Field.Mobile.RfiModule.Sync.Interfaces.IRfiSyncProcessor RfiSyncProcessor
        {
            get => _rfiSyncProcessor;
            set
            {
                if (Equals(_rfiSyncProcessor, value)) return;
                _rfiSyncProcessor = value;
                RaisePropertyChanged(nameof(RfiSyncProcessor));
            }
        }
        /// <summary>
        /// Every local read, delete and filtered-list membership check in this view model goes
        /// through this service.
        /// </summary>
        private IRfiService _rfiService;
        [Dependency]
        public IRfiService RfiService
        {
            get => _rfiService;
            set
            {
                if (Equals(_rfiService, value)) return;
                _rfiService = value;
                RaisePropertyChanged(nameof(RfiService));
            }
        }
        private IRfiRoleService _roleService;
        /// <summary>
        /// Unlike the other services, the constructor never assigns this one, so it gets its value
        /// only through property injection. OnNavigatedTo and SetPresets use it for the
        /// create-permission check.
        /// </summary>
        [Dependency]
        public IRfiRoleService RoleService
        {
            get => _roleService;
            set
            {
                if (Equals(_roleService, value)) return;
                _roleService = value;
                RaisePropertyChanged(nameof(RoleService));
            }
        }
        /// <summary>
        /// Built in the constructor for the RFIs tab, and its tabs are rebuilt whenever a
        /// QuickNavChangedEvent arrives.
        /// </summary>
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
        /// Tells the base list which model type and work item type this log syncs and filters.
        /// </summary>
        protected override Type SyncingContentType => typeof(Models.Rfi);
        protected override WorkItemEntityType WorkItemEntityType => WorkItemEntityType.Rfi;

        private ProjectItemIdentifier _rfiIdentifier;

        /// <summary>
        /// Loaded by SetupFilter. Null means no saved filter, and IsFilterActive is false. It is
        /// copied into EntityFilter when the pull parameters are built.
        /// </summary>
        private RfiListFilter _currentFilter;
        public RfiListFilter CurrentFilter
        {
            get => _currentFilter;
            set
            {
                if (Equals(_currentFilter, value)) return;
                _currentFilter = value;
                RaisePropertyChanged(nameof(CurrentFilter));
            }
        }

        /// <summary>
        /// Assigned only by SetupPullFilter. Local page reads and remote pulls both use it, so they
        /// see the page, sort, search and filter as they stood at the last SetupPullFilter call.
        /// </summary>
        private PaginatedPullQueryParams<RfiListFilter> _rfiPullSearchParams;
        public PaginatedPullQueryParams<RfiListFilter> RfiPullSearchParams
        {
            get => _rfiPullSearchParams;
            set
            {
                if (Equals(_rfiPullSearchParams, value)) return;
                _rfiPullSearchParams = value;
                RaisePropertyChanged(nameof(RfiPullSearchParams));
            }
        }

        /// <summary>
        /// Nothing in this class sets it. When something else does, NavigateToDetailAsync executes
        /// it in place of pushing the carousel page.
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

        /// <summary>
        /// The token from this single source goes to every local query and remote pull in this
        /// class.
        /// </summary>
        private CancellationTokenSource _cts;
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

        #region Ctors

        /// <summary>
        /// Wires the services, the footer, the cell template and the add button. Other base
        /// services, such as ConnectionService, are set here directly.
        /// </summary>
        public RfiPaginatedLogViewModel(INavigationService navigationService,
            IRfiNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            IRfiSyncProcessor rfiSyncProcessor,
            IRfiService rfiService,
            IConnectionService connectionService,
            ICustomResourceStringService customResourceStringService,
            IAppSettingService appSettingService, 
            IProjectService projectService, IHostedModuleService hostedModuleService) 
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, true)
        {
            RfiSyncProcessor = rfiSyncProcessor;
            RfiService = rfiService;
            ConnectionService = connectionService;
            // Each template instance creates a fresh Views.Controls.RfiCell view, a different type
            // from the RfiCell view model.
            EntityDataTemplate = new DataTemplate(() => new Views.Controls.RfiCell() );
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService, customResourceStringService, appSettingService, projectService, hostedModuleService, ProjectNavigationItem.RFIs);
            Cts = new CancellationTokenSource();
            // The add button goes through PushCreateEditFormModal, which does nothing unless
            // CanCreateEntity is true.
            RightButtonCommand = new Command(async () => await PushCreateEditFormModal());
        }

        #endregion

        /// <summary>
        /// Returns one page of locally stored RFIs for the current sort and pull parameters,
        /// together with the count of the whole query. ConfigureAwait(false) means the caller may
        /// resume off the UI thread.
        /// </summary>
        public async Task<PagedEntitiesAndEntireQueryCount<Models.Rfi>> GetPagedEntitiesLocally()
        {
            return await RfiService.GetRfiLogAsync(ProjectIdentifier.ProjectId, CurrentSort, IsDescendingSort, Cts.Token, RfiPullSearchParams).ConfigureAwait(false);
        }

        /// <summary>
        /// Pulls the current page from the server through the sync processor and returns the
        /// integer the processor reports.
        /// </summary>
        protected override async Task<int> GetPagedEntitiesRemotely()
        {
            return await RfiSyncProcessor.PullRfiLog(ProjectIdentifier, true, Cts.Token, RfiPullSearchParams).ConfigureAwait(false);
        }

        /// <summary>
        /// Keeps the base subscriptions and adds RFI-specific ones. The five workflow events each
        /// reload one RFI into its cell, and sync failures go to RemoveItem.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // After attachments finish pushing, cells still marked as pending get their pending
            // state checked again.
            subscriber.Subscribe<AttachmentSyncProcessorPushRecordCollectionCompleteEvent>(CheckIfCellsAreStillPendingSend);
            subscriber.Subscribe<PostResponseEvent, ProjectItemIdentifier>(async (x) => await UpdateItem(x));
            subscriber.Subscribe<Common.Events.StartResponseEvent, ProjectItemIdentifier>(async (x) => await UpdateItem(x));
            subscriber.Subscribe<Common.Events.StartForwardEvent, ProjectItemIdentifier>(async (x) => await UpdateItem(x));
            subscriber.Subscribe<StartMarkAnsweredEvent, ProjectItemIdentifier>(async (x) => await UpdateItem(x));
            subscriber.Subscribe<Common.Events.StartSendEvent, ProjectItemIdentifier>(async (x) => await UpdateItem(x));
            subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>, SyncIdentifier<ProjectItemIdentifier>>(async (x) => await RemoveItem(x));
            subscriber.Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.RFIs));
            // RemoveItemsFromlist is handed to UpdateIfCurrentProject as a callback, together with
            // the deleted entity's project identifier.
            subscriber.Subscribe<DeleteEntityEvent, ProjectIdentifier>(x => UpdateIfCurrentProject(x, async () => await RemoveItemsFromlist()));
        }

        /// <summary>
        /// Reloads the expanded RFI from local storage. If nothing is found the cell is left as it
        /// is; otherwise the base OnItemUpdated refreshes it.
        /// </summary>
        private async Task UpdateItem(ProjectItemIdentifier itemIdentifier)
        {
            var dbModel = await RfiService.GetExpandedRfiAsync(itemIdentifier, Cts.Token).ConfigureAwait(false);
            if (dbModel != null)
                OnItemUpdated(dbModel);
        }

        /// <summary>
        /// Failures for RFIs with ItemId 0, which have no server id yet, are ignored. For NotFound
        /// and Forbidden, the local RFI is deleted and its cell is removed. Any other failure key
        /// changes nothing, because both switches handle only those two cases.
        /// </summary>
        private async Task RemoveItem(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            var itemIdentifier = syncIdentifier.Result;
            if (itemIdentifier.ItemId != 0)
            {
                switch (syncIdentifier.Key)
                {
                    case FailedSyncKey.NotFound:
                    case FailedSyncKey.Forbidden:
                        await RfiService.DeleteRfi(syncIdentifier.Result).ConfigureAwait(false);
                        break;
                }

                // The loaded cell collection is changed on the main thread, because the await
                // above may have resumed elsewhere.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (LoadedEntityViewModels != null && LoadedEntityViewModels.Any())
                    {
                        switch (syncIdentifier.Key)
                        {
                            case FailedSyncKey.NotFound:
                            case FailedSyncKey.Forbidden:
                                // The cell is matched by server Id alone, which is always nonzero
                                // here because of the ItemId check above.
                                var cell = LoadedEntityViewModels.FirstOrDefault(x => x.Rfi.Id == itemIdentifier.ItemId);
                                if (cell != null)
                                {
                                    LoadedEntityViewModels.Remove(cell);
                                }
                                break;
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Checks if any of the cells is still SendingPending
        /// </summary>
        private void CheckIfCellsAreStillPendingSend()
        {
            // For each cell still flagged as pending sync, SetPendingSync is run again on the main
            // thread. Cells that are not pending are left alone.
            foreach (var entity in LoadedEntityViewModels)
            {
                if (entity.IsPendingSync)
                    Device.BeginInvokeOnMainThread(async () => await entity.SetPendingSync());
            }
        }

        /// <summary>
        /// Loads the saved RFI filter for this project, marks the filter active when one exists,
        /// and then rebuilds its display strings.
        /// </summary>
        protected override async Task SetupFilter()
        {
            CurrentFilter = await FilterService.GetFilterForList<RfiListFilter>(ProjectIdentifier.ProjectId, WorkItemEntityType.Rfi).ConfigureAwait(false);
            IsFilterActive = CurrentFilter != null;
            await SetFilterDisplayStrings();
        }

        /// <summary>
        /// Rebuilds the filter summaries. Type and organization ids are resolved by fetching the
        /// project's lists and keeping the entries whose Id is in the filter, so the output follows
        /// the project's order and ids the project lacks are dropped. Example: filter Types {7, 3}
        /// with project types [3 "A", 5 "B", 7 "C"] gives ["A", "C"].
        /// </summary>
        protected async Task SetFilterDisplayStrings()
        {
            CurrentTypeFilterDisplays = new List<string>();
            CurrentOrganizationFilterDisplays = new List<string>();
            CurrentDateFilterDisplays = new List<string>();

            var workflowStateConverter = new WorkflowStateToStringConverter()
                                        {
                                            ToUpper = false
                                        };

            // If there is no filter or it has no states, this stays null rather than an empty
            // list. The type, organization and date lists, by contrast, always start out empty.
            CurrentStateFilterDisplays = CurrentFilter?.States?.Select((state) => workflowStateConverter.Convert(state, typeof(string), null, CultureInfo.CurrentCulture)?.ToString()).ToList();

            if (CurrentFilter?.DueDate != null)
            {
                var dateConverter = new DateFilterToDisplayConverter();
                // The date summary is only set when a due date is present. Otherwise it stays
                // empty, so a removed date filter is no longer shown.
                CurrentDateFilterDisplays = new List<string>() {(string) dateConverter.Convert(CurrentFilter.DueDate, typeof(string), null, CultureInfo.CurrentCulture) };
            }

            // A null or empty type list skips the document-type lookup, so the type summary stays
            // empty.
            if (CurrentFilter?.Types != null && CurrentFilter.Types.Any())
            {
                var typesInFilter = await ProjectService.GetProjectDocumentTypes(ProjectIdentifier.ProjectId, "RFI").ConfigureAwait(false);
                CurrentTypeFilterDisplays = typesInFilter.Where(x => CurrentFilter.Types.Contains(x.Id)).Select((x) => x.DocumentTypeDescription).ToList();
            }

            // Same pattern for organizations: the names are fetched only when the filter names at
            // least one organization.
            if (CurrentFilter?.Organizations != null && CurrentFilter.Organizations.Any())
            {
                var orgsInFilter = await ProjectService.GetProjectOrganizations(ProjectIdentifier.ProjectId).ConfigureAwait(false);
                CurrentOrganizationFilterDisplays = orgsInFilter.Where(x => CurrentFilter.Organizations.Contains(x.Id)).Select((x) => x.OrganizationName).ToList();        
            }
        }

        /// <summary>
        /// Two paths. A posting RFI with no server id is added only if it falls inside the current
        /// search and filter. Any other state change refreshes an already loaded cell, and RFIs not
        /// on screen are ignored.
        /// </summary>
        protected override async void OnPostStateChanged(ProjectItemPostStateChanged postStateChanged)
        {
            base.OnPostStateChanged(postStateChanged);

            // The error flag is taken straight from the event and overwrites the value
            // PostPullUpdates may have set.
            HasErroredEntities = postStateChanged.HasError;


            //Check if the RFI is posting and has no id (a new RFI, as RfiService.SaveRfiAsync announces it)
            if (postStateChanged.IsPosting && postStateChanged.ProjectItemIdentifier.ItemId == 0)
            {
                // Only the filter and search are carried over from the current pull parameters,
                // and the membership check below applies them.
                var pullSearchParams = RfiPullSearchParams?.GetShallowCloneWithOnlyFilterandSearch();

                //Check if the RFI we just saved has gotten in the current set of RFIs
                bool isInFilteredList = await RfiService.IsRfiInFilteredList(
                        postStateChanged.ProjectItemIdentifier.ProjectId,
                        Cts.Token,
                        rfiPaginatedPullQueryParams: pullSearchParams,
                        ClientId: postStateChanged.ProjectItemIdentifier.ItemClientId)
                        .ConfigureAwait(false);

                if (isInFilteredList)
                {
                    var entity = await RfiService.GetExpandedRfiAsync(postStateChanged.ProjectItemIdentifier, Cts.Token).ConfigureAwait(false);
                    if (entity != null)
                    {
                        // Any cell already held for this RFI is removed first, and then the RFI is
                        // added back as a new item, passing on whether to navigate to it
                        // automatically.
                        OnItemRemoved(entity);
                        OnNewItemAdded(entity, postStateChanged.ShouldAutoNavigateTo);
                    }
                }
            }
            else 
            {

                // A cell matches on either ClientId or server Id, because the event may carry only
                // the client id before the server has assigned one.
                var rfiCell = this.LoadedEntityViewModels.FirstOrDefault((cell) => cell.Rfi.ClientId == postStateChanged.ProjectItemIdentifier.ItemClientId || cell.Rfi.Id == postStateChanged.ProjectItemIdentifier.ItemId);
                //Check if updating the RFIs modified its location in the table
                if (rfiCell != null)
                {
                    var entity = await RfiService.GetExpandedRfiAsync(postStateChanged.ProjectItemIdentifier, Cts.Token).ConfigureAwait(false);
                    if (entity != null)
                    {
                        OnItemUpdated(entity);
                    }
                }
            }
        }

        /// <summary>
        /// Navigation goes ahead when the cell has an RFI. It also goes ahead with
        /// ProjectItemIdentifier.Empty when the platform uses a master-detail page and there is no
        /// RFI. The RFI is returned, or null, either way.
        /// </summary>
        protected override async Task<Models.Rfi> NavigateToDetailAsync(RfiCell itemDetail)
        {
            var rfi = itemDetail?.Rfi;

            if (rfi != null || RuntimePlatformService.ShouldUseMasterDetailPage())
            {

                var rfiIdentifier = rfi == null? ProjectItemIdentifier.Empty : new ProjectItemIdentifier(rfi);

                // The last opened identifier is stored here.
                _rfiIdentifier = rfiIdentifier;

                if (NavigateToDetailCommand != null)
                {
                    NavigateToDetailCommand.Execute(rfiIdentifier);
                }
                else
                {
                    // The current search text is passed along with the identifier to the carousel
                    // page.
                    await TeamNavigationService.PushRfiCarouselPage(rfiIdentifier, Filter);
                }
            }
            return rfi;
        }

        private async Task PushCreateEditFormModal()
        {
            if (CanCreateEntity)
            {
                // Clearing the flag before the modal opens stops repeated taps from opening
                // several forms. OnNavigatedTo sets it again from the role check when the page
                // comes back into view.
                CanCreateEntity = false;
                // Only the project is passed, with an empty client id for the new entry and
                // CreateEditMode.Create.
                var ProjectItemIdentifier = new ProjectItemIdentifier()
                {
                    ItemClientId = Guid.Empty,
                    ProjectIdentifier = this.ProjectIdentifier
                };
                await TeamNavigationService.PushCreateEditFormModal(ProjectItemIdentifier, CreateEditMode.Create, isFullModal: true);
            }
        }

        /// <summary>
        /// Each cell gets the RFI service and the current user's global id.
        /// </summary>
        protected override RfiCell CreateItemViewModel(Models.Rfi item)
        {
            return new RfiCell(item, RfiService, AppSettingService.CurrentUserGlobalUserId);
        }

        /// <summary>
        /// Skip is the zero-based page times the page size. Example: CurrentPage 2 with
        /// EntitiesPerPull 50 gives Top 50 and Skip 100, so results start at the 101st entry. A
        /// null search becomes an empty string.
        /// </summary>
        public PaginatedPullQueryParams<RfiListFilter> BuildPaginatedPullQueryParams()
        {
            return new PaginatedPullQueryParams<RfiListFilter>()
            {
                Top = EntitiesPerPull,
                Skip = CurrentPage * EntitiesPerPull,
                Search = Filter ?? "",
                Sort = CurrentSort,
                IsDescendingingSort = IsDescendingSort,
                EntityFilter = CurrentFilter

            };
        }

        /// <summary>
        /// Opens the RFI filter page for this project.
        /// </summary>
        protected override async Task GoToFilterPage()
        {
            await TeamNavigationService.PushRfiFilters(ProjectIdentifier);
        }

        /// <summary>
        /// The create permission is checked again on every arrival. A new navigation stops there. A
        /// return first handles a deleted RFI id, and only if there is none does it reload the list
        /// for a FilterChanged parameter.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            CanCreateEntity = await RoleService.CheckIfUserHasCreateRfiRoleAsync(ProjectIdentifier.ProjectId);

            if (IsNewNavigation(parameters))
                return;

            if (!IsNewNavigation(parameters))
            {
                if (parameters.TryGetParameter("RfiDeleted", out Guid deletedRfiClientId))
                {
                    // The deleted RFI is found by ClientId. If it is not loaded, nothing is
                    // removed.
                    var rfiCell = LoadedEntityViewModels.FirstOrDefault(a => a.Rfi.ClientId == deletedRfiClientId);
                    if (rfiCell != null)
                        OnItemRemoved(rfiCell.Rfi);
                }else if (parameters.ContainsKey("FilterChanged"))
                {
                    await ResetAndPullFreshPaginatedList();
                }
            }
        }

        /// <summary>
        /// Snapshots the current page, sort, search and filter into the parameters used by the next
        /// local read and remote pull.
        /// </summary>
        protected override void SetupPullFilter()
        {
            RfiPullSearchParams = BuildPaginatedPullQueryParams();
        }

        protected override bool ShouldNavigateToDetail(RfiCell itemDetail)
        {
            // Besides the base rule, RFIs with an error or a pending change can always be opened.
            return base.ShouldNavigateToDetail(itemDetail) || (itemDetail != null && itemDetail.Rfi.HasErrorOrPending);
        }

        protected override bool IsEntityEqualToEntityViewModel(RfiCell vmItem, Models.Rfi entity)
        {
            // Server ids are compared only when nonzero, because unsent RFIs all have Id 0. The
            // comparison falls back to ClientId. Example: two new RFIs with Id 0 and different
            // ClientIds are not equal.
            return vmItem != null && entity != null && ((vmItem.Rfi.Id != 0 && vmItem.Rfi.Id == entity.Id) || vmItem.Rfi.ClientId == entity.ClientId);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Sets the page size to 50, then loads the project name and the create permission. The
        /// notifications are raised on the main thread, since the earlier ConfigureAwait(false) may
        /// have left this method on a background thread.
        /// </summary>
        protected override async Task SetPresets()
        {
            EntitiesPerPull = 50;
            ProjectName = await ProjectService.GetProjectName(ProjectIdentifier.ProjectId).ConfigureAwait(false);
            CanCreateEntity = await RoleService.CheckIfUserHasCreateRfiRoleAsync(ProjectIdentifier.ProjectId);

            Device.BeginInvokeOnMainThread(() =>{
                RaisePropertyChanged(nameof(ProjectName));
                RaisePropertyChanged(nameof(CanCreateEntity));

            });
        }


        /// <summary>
        /// Returns the whole filtered RFI list for the project, with no paging parameters.
        /// </summary>
        protected override async Task<List<Models.Rfi>> GetFilteredList()
        {
            return await RfiService.GetFilteredRfisAsync(ProjectIdentifier.ProjectId, Cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns only the current page but records the full match count. Example: 230 matching
        /// RFIs with 50 per page returns 50 and sets LocalEntityCount to 230.
        /// </summary>
        protected override async Task<List<Models.Rfi>> GetLocalEntitiesAndCount()
        {
            var entitiesAndCount = await GetPagedEntitiesLocally();
            LocalEntityCount = entitiesAndCount.EntireCount;
            return entitiesAndCount.PagedEntities;
        }

        protected override async Task PostPullUpdates()
        {
            // The error flag comes from a user-wide check, not from the loaded cells alone.
            HasErroredEntities = await RfiService.UserHasErroredRfis().ConfigureAwait(false);

            // Counts send errors among loaded cells only, so it can be lower than the number of
            // erroring RFIs not yet paged in. It runs on the main thread because it reads the
            // UI-bound collection.
            await Device.InvokeOnMainThreadAsync(() => SyncErrorCount = LoadedEntityViewModels.Count(x => x.Rfi.HasSendError));

            // Reads the last sync time recorded for RFIs in this project.
            LastSyncDate = await SyncManager.GetLastSyncDate<Models.Rfi>(ProjectIdentifier).ConfigureAwait(false);

        }

        protected override string GetPluralModuleName()
        {
            // Supplies the plural module name the base list uses.
            return ModuleNames.RFIs;
        }

    }
}
