/*
 * Lists work items from WorkItemsService as WorkItemCellViewModel rows and keeps the list current
 * through sync. It starts a background pull on Initialize and reloads after each successful work
 * item sync. Response and project item events trigger either a local reload or a fresh pull. Sync
 * state changes for Enterprise and WorkItem drive the refresh and fetching indicators. Selecting a
 * row runs NavigateToDetailCommand when one is set, as the split view does, and otherwise pushes a
 * work items page.
 */
using Field.DTOs;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Plugin.DownloadManager.Abstractions;
using Prism.Events;
using Prism.Navigation;
using Syncfusion.SfListView.XForms;
using System;
using System.Collections.Generic;
using Common.Events;
using System.Threading;
using Field.Mobile.Common.Services;
using Field.DTOs.Enums;
using System.Threading.Tasks;
using Unity;
using Prism.Commands;
using System.Windows.Input;
using Field.Mobile.Common.Events;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class WorkItemsViewModel : ItemListBaseViewModel<WorkItem, WorkItemCellViewModel, ITeamNavigationService>
    {
        private IWorkItemsService _workItemsService;
        private IResponseRepository _responseRepository;
        private IProjectService _dependencyProjectService;
        private ICommand _navigateToDetailCommand;

        [Dependency]
        public IWorkItemsService WorkItemsService
        {
            get => _workItemsService;
            set
            {
                if (Equals(_workItemsService, value)) return;
                _workItemsService = value;
                RaisePropertyChanged(nameof(WorkItemsService));
            }
        }

        [Dependency]
        public IResponseRepository ResponseRepository
        {
            get => _responseRepository;
            set
            {
                if (Equals(_responseRepository, value)) return;
                _responseRepository = value;
                RaisePropertyChanged(nameof(ResponseRepository));
            }
        }

        [Dependency]
        public IProjectService ProjectService
        {
            get => _dependencyProjectService;
            set
            {
                if (Equals(_dependencyProjectService, value)) return;
                _dependencyProjectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        private Command _refreshWorkItemsCommand;
        private readonly INavigationMenuViewModel _navigationMenuViewModel;
        private readonly IProjectService _projectService;
        private readonly IHandleAppLifecycle _handleAppLifecycle;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public Command RefreshWorkItemsCommand => _refreshWorkItemsCommand ?? (_refreshWorkItemsCommand = new Command(RefreshWorkItems));

        /// <summary>
        /// Null by default. When a host sets it, NavigateToDetailAsync hands row selection to the
        /// host instead of pushing a page.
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

        public WorkItemsViewModel(INavigationService navigationService,
                                  ITeamNavigationService teamNavigationService,
                                  IEventAggregator eventAggregator,
                                  INavigationMenuViewModel navigationMenuViewModel,
                                  ILogger logger,
                                  IProjectService projectService,
                                  IHandleAppLifecycle handleAppLifecycle)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, true)
        {
            _projectService = projectService;
            _handleAppLifecycle = handleAppLifecycle;
            _navigationMenuViewModel = navigationMenuViewModel;
            _navigationMenuViewModel.AssignedToMeSelected = true;
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            SyncManager.StartBackgroundPull<WorkItem>(false, null, true);
            // The pending-send check sets IsSendingData before the first list load. Because of
            // ConfigureAwait(false), the list update that follows may run off the UI thread.
            IsSendingData = await SyncManager.CheckAnyPendingSendAndOnline().ConfigureAwait(false);
            await UpdateListAsync("Initial update", true);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Reloads the navigation menu on every visit, not only on first initialization.
            await _navigationMenuViewModel.LoadNavItems().ConfigureAwait(false);
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            subscriber.Subscribe<SyncSuccessfulEvent<WorkItem>, SyncKey>(OnWorkItemSyncComplete);
            // Posting a response or a project item changes server state, so these events start a
            // fresh pull. The Start events below only reload the local list.
            subscriber.Subscribe<PostResponseEvent, ProjectItemIdentifier>(x => RefreshWorkItems());
            subscriber.Subscribe<StartResponseEvent, ProjectItemIdentifier>(async x => await UpdateListAsync("Start Response", true));
            subscriber.Subscribe<StartForwardEvent, ProjectItemIdentifier>(async x => await UpdateListAsync("Start Forward", true));
            subscriber.Subscribe<StartMarkAnsweredEvent, ProjectItemIdentifier>(async x => await UpdateListAsync("Start MarkAnswered", true));
            subscriber.Subscribe<StartSendEvent, ProjectItemIdentifier>(async x => await UpdateListAsync("Start Send", true));
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(x => RefreshWorkItems());
            // When a detail page reports the item it shows, that item is reloaded and made the
            // list's current item.
            subscriber.Subscribe<ProjectItemDetailNavigatedToEvent, ProjectItemIdentifier>(async x => await UpdateCurrentItem(x).ConfigureAwait(false));
        }

        public async Task AskUserIfTheyWantToSignOut()
        {
            var wantToLogOut = await TeamDialogService.AskUserIfTheyWantToSignOut();
            if (wantToLogOut)
            {
                await _projectService.ClearCachedProjects().ConfigureAwait(false);
                await _handleAppLifecycle.OnLogout().ConfigureAwait(false);
            }
        }

        private async Task UpdateCurrentItem(ProjectItemIdentifier rfiIdentifier)
        {
            var current = await WorkItemsService.GetWorkItemAsync(rfiIdentifier, Cts.Token).ConfigureAwait(false);
            await SetCurrentItem(current, true);
        }

        /// <summary>
        /// When a work item sync is already running, no second pull starts. The user-requested
        /// refresh indicator is simply turned off.
        /// </summary>
        private void RefreshWorkItems()
        {
            if (SyncManager.IsSyncingItem<WorkItem>())
            {
                IsRequestedRefresh = false;
            }
            else
            {
                SyncManager.StartBackgroundPull<WorkItem>(true, null, true);
            }
        }

        protected override void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);
            if (syncStateChange.SyncType == typeof(Enterprise) ||
                syncStateChange.SyncType == typeof(WorkItem))
            {
                Device.InvokeOnMainThreadAsync(() =>
                {
                    // User-requested syncs drive IsRequestedRefresh, and background syncs drive
                    // IsFetchingData. Each flag keeps its value during the other kind. For
                    // example, a user-requested sync with IsBusy true sets IsRequestedRefresh true
                    // and leaves IsFetchingData unchanged.
                    IsRequestedRefresh = syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsRequestedRefresh;
                    IsFetchingData = !syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsFetchingData;
                });
            }
        }

        protected override Type SyncingContentType => typeof(WorkItem);

        private async void OnWorkItemSyncComplete(SyncKey rfiSyncKey)
        {
            await UpdateListAsync("Pull to refresh", true);
        }

        protected override async Task<WorkItem> NavigateToDetailAsync(WorkItemCellViewModel itemDetail)
        {
            // Returns null, and navigates nowhere, when the cell is null or holds no WorkItem.
            if (!(itemDetail?.WorkItem is WorkItem workItem)) return null;
            var workItemIdentifier = new ProjectItemIdentifier(workItem);
            if (NavigateToDetailCommand != null)
            {
                NavigateToDetailCommand.Execute(workItemIdentifier);
            }
            else
            {
                await TeamNavigationService.PushWorkItemsPage(workItemIdentifier);
            }

            return workItem;
        }

        protected override async Task<List<WorkItem>> GetCurrentItems(CancellationToken ct)
        {
            return await WorkItemsService.GetWorkItemsAsync(Cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// Each row gets the response repository so it can look up responses for its work item.
        /// </summary>
        protected override WorkItemCellViewModel CreateItemViewModel(WorkItem item)
        {
            return new WorkItemCellViewModel(item, ResponseRepository);
        }

        /// <summary>
        /// Rows match entities by Id alone. Either side being null counts as no match, so a changed
        /// entity with the same Id updates the existing row.
        /// </summary>
        protected override bool IsEntityEqualToEntityViewModel(WorkItemCellViewModel vmItem, WorkItem entity)
        {
            return vmItem != null && entity != null && vmItem.WorkItem.Id == entity.Id;
        }

        /// <summary>
        /// Back on this list offers sign-out instead of navigating back.
        /// </summary>
        protected override async void GoBack()
        {
            await AskUserIfTheyWantToSignOut();
        }
    }
}
