/*
 * Runs a project list screen. On initialization it awaits a pull of the first page of up to 50
 * projects, then builds the groups in a background task after a short delay. Commands bound by the
 * view open a project (after marking it recent), toggle favorites and regroup, refilter, refresh
 * and close. Sync state changes for enterprises and projects drive the two busy flags on the main
 * thread, and each successful project sync hands its key to TryUpdateProjectsFromSyncChange.
 * Leaving the screen reloads the navigation menu items.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Models;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class ProjectsViewModel : BaseProjectListViewModel
    {
        private IProjectPaginationService _projectPaginationService;
        private readonly INavigationMenuViewModel _navigationMenuViewModel;

        private DelegateCommand<SelectableProject> _selectedProjectCommand;
        private DelegateCommand<Project> _pullToRefreshCommand;
        private ICommand _favoriteClickedCommand;
        private ICommand _filterCommand;
        private ICommand _closeCommand;
        private DelegateCommand<SelectableProject> _toggleProjectFavoriteCommand;

        /// <summary>
        /// Unity fills this by property injection when it resolves the view model, so it is not
        /// passed through the constructor; Initialize calls it and relies on it being set by then.
        /// </summary>
        [Dependency]
        public IProjectPaginationService ProjectPaginationService
        {
            get => _projectPaginationService;
            set
            {
                if (Equals(_projectPaginationService, value)) return;
                _projectPaginationService = value;
                RaisePropertyChanged(nameof(ProjectPaginationService));
            }
        }


        public ProjectsViewModel(INavigationService navigationService,
                                 ITeamNavigationService teamNavigationService,
                                 IEventAggregator eventAggregator,
                                 INavigationMenuViewModel navigationMenuViewModel,
                                 ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _navigationMenuViewModel = navigationMenuViewModel;
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            var projectIdentifier = parameters.GetProjectIdentifierFromParams();

            // Requests page 1 with a page size of 50, cancellable through the shared Cts token.
            await ProjectPaginationService.PullPaginatedProjects(projectIdentifier, Cts.Token, 1, 50, null);


            // need to load first page of projects before loading list
            Task.Run(async () =>
            {
                await Task.Delay(100);


                await GetGroups(true, new List<ProjectIdentifier>());
            });

        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            // we could have toggled a favorite project that is also the selected NavItem so we need to refresh its data
            await _navigationMenuViewModel.LoadNavItems().ConfigureAwait(false);
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // ThreadOption.UIThread makes the handler run on the UI thread, so list updates from
            // the sync key touch bound properties safely from there.
            subscriber.Subscribe<ProjectSyncSuccessfulEvent, ProjectSyncKey>(async syncKey => await TryUpdateProjectsFromSyncChange(syncKey), ThreadOption.UIThread);
        }

        public ICommand SelectedProjectCommand
        {
            // Created on first access and cached, so the view always binds to the same command
            // instance.
            get { return _selectedProjectCommand ?? (_selectedProjectCommand = new DelegateCommand<SelectableProject>(NavigateToProjectHome)); }
        }

        public ICommand PullToRefreshCommand
        {
            get
            {
                return _pullToRefreshCommand ??
                   (_pullToRefreshCommand = new DelegateCommand<Project>(RefreshProjects));
            }
        }
        /// <summary>
        /// Runs the same toggle-and-regroup path as ToggleProjectFavoriteCommand, but as a
        /// Xamarin.Forms Command rather than a Prism DelegateCommand.
        /// </summary>
        public ICommand FavoriteClickedCommand => _favoriteClickedCommand ??
            (_favoriteClickedCommand = new Command<SelectableProject>(async x => await ToggleProjectFavoriteAndUpdateGroups(x)));
        public ICommand FilterCommand => _filterCommand ??
            (_filterCommand = new Command(FilterList));

        /// <summary>
        /// Declared async void because Command takes a plain Action; it regroups the list with the
        /// false flag and no identifiers.
        /// </summary>
        private async void FilterList()
        {
            await GetGroups(false, new List<ProjectIdentifier>());
        }

        public ICommand CloseCommand => _closeCommand ??
            (_closeCommand = new Command(GoBack));

        public DelegateCommand<SelectableProject> ToggleProjectFavoriteCommand
        {
            get { return _toggleProjectFavoriteCommand ?? (_toggleProjectFavoriteCommand = new DelegateCommand<SelectableProject>(async (a) => await ToggleProjectFavoriteAndUpdateGroups(a))); }
        }

        private void RefreshProjects(Project obj)
        {
            // When a project sync is already running, no second fetch starts; the pull-to-refresh
            // indicator is just cleared, and the running sync's state changes update the flags
            // later.
            if (SyncManager.IsSyncingItem<Project>())
            {
                IsRequestedRefresh = false;
            }
            else
            {
                ProjectService.StartBackgroundFetch(true);
            }
        }

        public async Task ToggleProjectFavoriteAndUpdateGroups(SelectableProject selectableProject)
        {
            // The favorite change is saved before regrouping, so the rebuilt groups read the new
            // favorite state.
            await ToggleProjectFavorite(selectableProject);
            await GetGroups(false, new List<ProjectIdentifier>());
        }

        public async Task ToggleProjectFavorite(SelectableProject selectableProject)
        {
            var project = selectableProject.Project;
            // A null flag counts as false, so null becomes true, true becomes false and false
            // becomes true.
            project.IsProjectFavorite = !(project.IsProjectFavorite ?? false);
            await ProjectService.UpdateProject(project, Cts.Token).ConfigureAwait(false);

            // if project is the Recent Project, or was the Recent Project then clear the cached recent project
            if (project.IsRecentProject != 0)
            {
                await ProjectService.ClearCachedRecentProject().ConfigureAwait(false);
            }
        }

        private async void NavigateToProjectHome(SelectableProject projectRequested)
        {
            // A null or non-selectable request does nothing. For a selectable one, the project is
            // reloaded by Id and marked recent before the push, so its home page opens as the
            // recent project.
            if (projectRequested != null && projectRequested.IsSelectable)
            {
                //get the selected project from the database
                var project = await ProjectService.GetProject(projectRequested.Project.Id);
                //set the recent project to the currently selected project
                await ProjectService.MarkRecentProject(project);
                //navigate to the project home
                await TeamNavigationService.PushNewProjectHome(new ProjectIdentifier(projectRequested.Project));
            }
        }

        protected override void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);

            // Only enterprise and project syncs touch the flags; other sync types pass only
            // through the base handler.
            if (syncStateChange.SyncType == typeof(Enterprise) || syncStateChange.SyncType == typeof(Project) )
            {
                Device.BeginInvokeOnMainThread(() => {
                    // User-requested syncs drive IsRequestedRefresh and others drive
                    // IsFetchingData, and each keeps the other's value. For example, a background
                    // sync with IsBusy true sets IsFetchingData to true and leaves
                    // IsRequestedRefresh unchanged.
                    IsRequestedRefresh = syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsRequestedRefresh;
                    IsFetchingData = !syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsFetchingData;
                });
            }
        }
    }
}
