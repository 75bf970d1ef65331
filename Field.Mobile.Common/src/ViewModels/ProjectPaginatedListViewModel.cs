/*
 * Drives a paged list of projects, with the app's current project shown in a separate pinned cell
 * that Initialize loads. SetupPullFilter builds one set of query parameters from the page, page
 * size, filter and sort. Both the local page read and the remote pull for the next page use that
 * set. Tapping a favorite star flips the project's flag and saves it. The cell is then reinserted
 * at a position based on the favorite count taken before the tap, and the pinned cell and its copy
 * in the list are kept in step. Sync events for the Project type turn the list's syncing flag on
 * and off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.Common.ViewModels.Controls;
using Field.Mobile.Common.Views.Controls.Cells;
using Field.Models;
using Field.Models.PullQueryParams;
using Field.Strings;
using Microsoft.AspNetCore.SignalR.Client;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class ProjectPaginatedListViewModel : BasePaginatedListViewModel<Project, ProjectFavoriteCellViewModel, ProjectSyncProcessor, ITeamNavigationService>
    {
        private IProjectSyncProcessor _projectSyncProcessor;
        private IProjectPaginationService _projectPaginationService;
        private DataTemplate _projectListCellTemplate;
        private PaginatedPullQueryParams<object> _paginatedPullSearchParams;
        private ICommand _navigateToDetailCommand;
        private ICommand _favoriteTappedCommand;
        private CancellationTokenSource _cts;
        private ProjectFavoriteCellViewModel _currentProjectCellViewModel;

        [Dependency]
        public IProjectSyncProcessor ProjectSyncProcessor
        {
            get { return _projectSyncProcessor; }
            set
            {
                if (Equals(_projectSyncProcessor, value)) return;
                _projectSyncProcessor = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IProjectPaginationService ProjectPaginationService
        {
            get { return _projectPaginationService; }
            set
            {
                if (Equals(_projectPaginationService, value)) return;
                _projectPaginationService = value;
                RaisePropertyChanged();
            }
        }

        protected override Type SyncingContentType => typeof(Project);
        protected override WorkItemEntityType WorkItemEntityType => WorkItemEntityType.Default;

        public override DataTemplate EntityDataTemplate
        {
            get { return _projectListCellTemplate; }
            set
            {
                if (Equals(_projectListCellTemplate, value)) return;
                _projectListCellTemplate = value;
                RaisePropertyChanged();
            }
        }

        public PaginatedPullQueryParams<object> PullSearchParams
        {
            get { return _paginatedPullSearchParams; }
            set
            {
                if (Equals(_paginatedPullSearchParams, value)) return;
                _paginatedPullSearchParams = value;
                RaisePropertyChanged();
            }
        }

        public ICommand NavigateToDetailCommand
        {
            get { return _navigateToDetailCommand; }
            set { if (Equals(_navigateToDetailCommand, value)) return; _navigateToDetailCommand = value; RaisePropertyChanged(); }
        }

        public ICommand FavoriteTappedCommand
        {
            get { return _favoriteTappedCommand; }
            set { if (Equals(_favoriteTappedCommand, value)) return; _favoriteTappedCommand = value; RaisePropertyChanged(); }
        }

        protected CancellationTokenSource Cts
        {
            get { return _cts; }
            set { if (Equals(_cts, value)) return; _cts = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// This is computed from CurrentProjectCellViewModel and has no field of its own, so the
        /// setter below raises its change by name.
        /// </summary>
        public bool IsThereACurrentProject => CurrentProjectCellViewModel != null;
        public ProjectFavoriteCellViewModel CurrentProjectCellViewModel
        {
            get { return _currentProjectCellViewModel; }
            set
            {
                if (Equals(_currentProjectCellViewModel, value)) return;
                _currentProjectCellViewModel = value;
                RaisePropertyChanged(nameof(IsThereACurrentProject));
                RaisePropertyChanged();
            }
        }

        public ProjectPaginatedListViewModel(INavigationService navigationService,
                                     ITeamNavigationService teamNavigationService,
                                     IEventAggregator eventAggregator,
                                     INavigationMenuViewModel navigationMenuViewModel,
                                     ILogger logger,
                                     IProjectSyncProcessor projectSyncProcessor,
                                     IConnectionService connectionService,
                                     ICustomResourceStringService customResourceStringService,
                                     IProjectService projectService,
                                     IHostedModuleService hostedModuleService)
            : base(navigationService,
                   teamNavigationService,
                   eventAggregator,
                   navigationMenuViewModel,
                   logger,
                   isMasterDetailAllowed: false)
        {
            ProjectSyncProcessor = projectSyncProcessor;
            ProjectService = projectService;
            ConnectionService = connectionService;
            EntitySupportsAutoNavigating = false;
            // Each list row is built as a new ProjectFavoriteCell.
            EntityDataTemplate = new DataTemplate(() => new ProjectFavoriteCell());
            // This one token source serves the local page reads, the remote pulls and the favorite
            // updates. Nothing in this class cancels or replaces it.
            Cts = new CancellationTokenSource();
            // FavoriteTapped runs on the main thread because it edits LoadedEntityViewModels and
            // cell state. The command returns before that work finishes.
            FavoriteTappedCommand = new Command<ProjectFavoriteCellViewModel>(projectCellVM =>
                Device.BeginInvokeOnMainThread(async () => await FavoriteTapped(projectCellVM)));
        }

        protected override string GetPluralModuleName()
        {
            return FieldLocalization.Projects;
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // A ProjectId of 0 means no current project is stored, so the pinned cell stays null
            // and IsThereACurrentProject stays false.
            if (AppSettingService.CurrentProject.ProjectId != 0)
            {
                var currentProject = await ProjectService.GetProject(AppSettingService.CurrentProject.ProjectId, default);
                // The pinned cell is its own view model, built apart from any row in
                // LoadedEntityViewModels. IsCurrentProjectCell is how FavoriteTapped tells the
                // pinned cell from a list row.
                CurrentProjectCellViewModel = CreateItemViewModel(currentProject);
                CurrentProjectCellViewModel.IsCurrentProjectCell = true;
            }
        }

        public async Task<PagedEntitiesAndEntireQueryCount<Project>> GetPagedEntitiesLocally()
        {
            // The page is taken from whatever PullSearchParams holds, which SetupPullFilter
            // assigns.
            return await ProjectService.GetPaginatedProjects(Cts.Token, PullSearchParams)
                                            .ConfigureAwait(false);
        }

        protected override async Task<int> GetPagedEntitiesRemotely()
        {
            // The remote request asks for page CurrentPage + 1 and takes its page size from
            // PullSearchParams.Top. For example, with CurrentPage 2 and Top 20, it requests page 3
            // with 20 items.
            var page = CurrentPage + 1;
            return await ProjectPaginationService.PullPaginatedProjects(ProjectIdentifier, Cts.Token, page, PullSearchParams.Top, Filter)
                                                    .ConfigureAwait(false);
        }

        protected override async Task SetupFilter()
        {
            await SetFilterDisplayStrings();
        }

        protected async Task SetFilterDisplayStrings()
        {
            // The only filter display string is the no-results text.
            CurrentStateFilterDisplays = new List<string>
            {
                FieldLocalization.Search_No_Results
            };
        }

        protected override async void OnPostStateChanged(ProjectItemPostStateChanged postStateChanged)
        {
            base.OnPostStateChanged(postStateChanged);
            // The list's error flag simply follows HasError from each post-state event.
            HasErroredEntities = postStateChanged.HasError;;
        }

        protected override async Task<Project> NavigateToDetailAsync(ProjectFavoriteCellViewModel itemDetail)
        {
            // A null cell, or a cell with no project, returns null and does not navigate.
            var project = itemDetail?.Project;
            if (project != null)
            {
                // The project is marked as recent before its home page is pushed.
                await ProjectService.MarkRecentProject(project, default);
                await TeamNavigationService.PushNewProjectHome(new ProjectIdentifier(project));
            }
            return project;
        }

        protected override ProjectFavoriteCellViewModel CreateItemViewModel(Project item)
        {
            return new ProjectFavoriteCellViewModel(item, FavoriteTappedCommand);
        }

        /// <summary>
        /// Skip is CurrentPage times EntitiesPerPull. For example, with 20 per pull (set in
        /// SetPresets) and CurrentPage 1, Top is 20 and Skip is 20. A null Filter becomes an empty
        /// search, and no entity filter is applied.
        /// </summary>
        public PaginatedPullQueryParams<object> BuildPaginatedPullQueryParams()
        {
            var paginatedParams = new PaginatedPullQueryParams<object>
            {
                Top = EntitiesPerPull,
                Skip = CurrentPage * EntitiesPerPull,
                Search = Filter ?? "",
                Sort = CurrentSort,
                IsDescendingingSort = IsDescendingSort,
                EntityFilter = null
            };
            return paginatedParams;
        }

        protected override async Task GoToFilterPage()
        {
            
        }

        protected override void SetupPullFilter()
        {
            PullSearchParams = BuildPaginatedPullQueryParams();
        }

        protected override bool ShouldNavigateToDetail(ProjectFavoriteCellViewModel itemDetail)
        {
            return true;
        }

        protected override bool IsEntityEqualToEntityViewModel(ProjectFavoriteCellViewModel vmItem, Project entity)
        {
            // A cell matches an entity when the cell's Id is nonzero and equal to the entity's Id,
            // or when their ClientIds are equal. The ClientId check stands alone: a cell with Id 0
            // and ClientId X matches an entity with Id 5 and ClientId X.
            return vmItem != null &&
                   entity != null &&
                   ((vmItem.Project.Id != 0 &&
                   vmItem.Project.Id == entity.Id) ||
                   vmItem.Project.ClientId == entity.ClientId);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        protected override async Task SetPresets()
        {
            // Twenty items per pull, which feeds Top and Skip in BuildPaginatedPullQueryParams.
            EntitiesPerPull = 20;
        }

        protected override async void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            // Only list-wide Project sync events (Id null) change IsListSyncing. Events for a
            // single item and events for other types are ignored.
            if (syncStateChange.SyncType == SyncingContentType && syncStateChange.Id == null)
                IsListSyncing = syncStateChange.IsBusy;
        }

        protected override async Task<List<Project>> GetLocalEntitiesAndCount()
        {
            var entitiesAndCount = await GetPagedEntitiesLocally();
            // LocalEntityCount gets the count for the whole query, not the length of the returned
            // page.
            LocalEntityCount = entitiesAndCount.EntireCount;
            return entitiesAndCount.PagedEntities;
        }

        protected override async Task PostPullUpdates()
        {
            // SyncErrorCount is the number of loaded rows whose project has HasSendError set, and
            // it is assigned on the main thread.
            await Device.InvokeOnMainThreadAsync(() => SyncErrorCount = LoadedEntityViewModels.Count(x => x.Project.HasSendError));
        }

        /// <summary>
        /// The favorite count is taken before the toggle and sets where the row is reinserted. Take
        /// 3 favorites loaded: tapping a non-favorite reinserts it at index 3, while tapping a
        /// favorite (counted among the 3) reinserts it at index 2 after its removal.
        /// </summary>
        public async Task FavoriteTapped(ProjectFavoriteCellViewModel projectVM)
        {
            //Determine the amount of favorite projects
            var numOfFavorites = LoadedEntityViewModels.Count(x => x.Project.IsProjectFavorite.HasValue && x.Project.IsProjectFavorite.Value);

            //Update our project model
            var project = projectVM.Project;
            // A null flag counts as false, so the first tap always sets it to true.
            project.IsProjectFavorite = !(project.IsProjectFavorite ?? false);
            await ProjectService.UpdateProject(project, _cts.Token);

            // If it is a recent project, clear the cache
            if (project.IsRecentProject != 0)
            {
                // Projects marked as recent also have the cached recent project cleared after the
                // save.
                await ProjectService.ClearCachedRecentProject(default);
            }

            // A tap on the pinned cell finds the list row with the same Id. If that project is not
            // loaded, the result is null and only the saved model changes.
            var projectCellVMInList = projectVM.IsCurrentProjectCell ?
                                           LoadedEntityViewModels.FirstOrDefault(projVM => projVM.Project.Id == projectVM.Project.Id) :
                                           projectVM;

            //Update our VM ProjectCell
            if (projectCellVMInList != null)
            {
                // The pinned cell's Project is a different object from the list row's Project, so
                // the new flag is copied across. The row is then moved to its new position.
                projectCellVMInList.Project.IsProjectFavorite = project.IsProjectFavorite;

                //Remove our project
                LoadedEntityViewModels.Remove(projectCellVMInList);

                //Add our projecte based on the updated value
                LoadedEntityViewModels.Insert(project.IsProjectFavorite.Value ? numOfFavorites : numOfFavorites - 1, projectCellVMInList);

                // When a list row for the pinned project is tapped, the same flag is copied onto
                // the pinned cell so its button matches.
                if (!projectVM.IsCurrentProjectCell && CurrentProjectCellViewModel != null && CurrentProjectCellViewModel.Project.Id == projectVM.Project.Id)
                {
                    //Update just the CurrentProjectCellViewModel button when favorite is tapped
                    CurrentProjectCellViewModel.Project.IsProjectFavorite = project.IsProjectFavorite;
                }
            }
        }
    }

}
