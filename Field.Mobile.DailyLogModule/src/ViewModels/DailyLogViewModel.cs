/*
 * Shows a project's daily logs as a list grouped by assigned day, keeps it current as sync events
 * arrive, and sends taps to the create, detail or review pages. Initialize checks permissions, may
 * hand control to the navigation guard, starts background fetch and pull, then loads from disk
 * through GetDailyLogs, which rebuilds the groups on the main thread via UpdateDailyLogGroups.
 * Event handlers reload the list, patch single entries in place, or drop an entry whose post
 * failed. Each path that changes DailyLogsGrouped goes through one static semaphore.
 * SaveCurrentNavigationParameters stores the scroll index that Initialize reads back later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Models;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    public class DailyLogViewModel : BaseNavigationAwareViewModel<IDailyLogNavigationService>
    {
        /// <summary>
        /// Count of one, and static, so it is shared by every instance of this view model:
        /// replacing the groups, removing a failed entry and refreshing cells never overlap, even
        /// across two open pages.
        /// </summary>
        private static readonly SemaphoreSlim _dailyLogGroupLock = new SemaphoreSlim(1, 1);
        private IProjectService _projectService;
        private IDailyLogService _dailyLogService;
        private IHostedModuleService _hostedModuleService;
        private IListPageNavigationGuard _listPageNavigationGuard;
        private IDailyLogRoleService _dailyLogRoleService;
        /// <summary>
        /// Shows list-wide sync activity; OnSyncChanged sets it only for syncs that carry no item
        /// Id.
        /// </summary>
        private bool _isListSyncing = false;
        private ContentLoadingStateViewModel _loadingState;
        private string _projectName;
        private ObservableRangeCollection<DailyLogGroup<DateTimeOffset, DailyLog>> _dailyLogsGrouped = new ObservableRangeCollection<DailyLogGroup<DateTimeOffset, DailyLog>>();
        private ProjectIdentifier _projectIdentifier;
        private QuickNavigationFooterViewModel _quickNavFooterViewModel;
        /// <summary>
        /// Bound to the list's top visible row; SaveCurrentNavigationParameters saves it, and
        /// GetDailyLogs restores it from _previousTopIndex.
        /// </summary>
        private int _currentTopIndex;
        private DateTimeOffset? _lastSyncDate;
        private int _syncErrorCount;
        private bool _canCreateDailyLogs = false;
        private DailyLog _newlyCreatedDailyLog;
        private bool _ignoreSelectedIndexEvent = false;
        /// <summary>
        /// Scroll index read from the "TopVisibleIndex" navigation parameter in Initialize and
        /// applied to CurrentTopIndex once, after the first load.
        /// </summary>
        private int _previousTopIndex;
        /// <summary>
        /// Becomes true after the first restore, so later reloads (sync success, a new log) keep
        /// the list where the user has scrolled it.
        /// </summary>
        private bool _scrollPositionSet;
        private CancellationTokenSource _cts;
        private DelegateCommand<DailyLog> _openDetailsCommand;
        private ICommand _saveCurrentNavigationParametersCommand;
        private INavigationMenuViewModel _navigationMenuViewModel;
        private ICommand _ActionCommand;
        private ICommand _refreshDailyLogCommand;


        /// <summary>
        /// Also raises a change for RefreshDailyLogCommand, because PullToRefresh calls this
        /// service.
        /// </summary>
        [Dependency] public IProjectService ProjectService { get => _projectService; set { if (Equals(_projectService, value)) return; _projectService = value; RaisePropertyChanged(nameof(RefreshDailyLogCommand)); RaisePropertyChanged(); } }

        [Dependency]
        public IDailyLogService DailyLogService
        {
            get => _dailyLogService;
            set { if (Equals(_dailyLogService, value)) return; _dailyLogService = value; RaisePropertyChanged(); }
        }

        [Dependency]
        public IHostedModuleService HostedModuleService
        {
            get => _hostedModuleService;
            set { if (Equals(_hostedModuleService, value)) return; _hostedModuleService = value; RaisePropertyChanged(); }
        }

        [Dependency]
        public IListPageNavigationGuard ListPageNavigationGuard
        {
            get => _listPageNavigationGuard;
            set { if (Equals(_listPageNavigationGuard, value)) return; _listPageNavigationGuard = value; RaisePropertyChanged(); }
        }
        [Dependency]
        public IDailyLogRoleService DailyLogRoleService
        {
            get => _dailyLogRoleService;
            set { if (Equals(_dailyLogRoleService, value)) return; _dailyLogRoleService = value; RaisePropertyChanged(); }
        }

        public bool IsListSyncing { get => _isListSyncing; set { if (_isListSyncing == value) return; _isListSyncing = value; RaisePropertyChanged(); } }

        public ContentLoadingStateViewModel LoadingState { get => _loadingState; set { if (Equals(_loadingState, value)) return; _loadingState = value; RaisePropertyChanged(); } }

        public string ProjectName { get => _projectName; set { if (string.Equals(_projectName, value, StringComparison.Ordinal)) return; _projectName = value; RaisePropertyChanged(); } }

        /// <summary>
        /// Created on first use and reused, so every disk load passes the token of the same source.
        /// </summary>
        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        public ObservableRangeCollection<DailyLogGroup<DateTimeOffset, DailyLog>> DailyLogsGrouped { get => _dailyLogsGrouped; set { if (Equals(_dailyLogsGrouped, value)) return; _dailyLogsGrouped = value; RaisePropertyChanged(); } }

        /// <summary>
        /// Raises changes for both commands, because SaveCurrentNavigationParameters and
        /// PullToRefresh read this identifier.
        /// </summary>
        public ProjectIdentifier ProjectIdentifier { get => _projectIdentifier; set { if (Equals(_projectIdentifier, value)) return; _projectIdentifier = value; RaisePropertyChanged(nameof(SaveCurrentNavigationParametersCommand)); RaisePropertyChanged(nameof(RefreshDailyLogCommand));  RaisePropertyChanged(); } }

        public QuickNavigationFooterViewModel QuickNavFooterViewModel { get => _quickNavFooterViewModel; set { if (Equals(_quickNavFooterViewModel, value)) return; _quickNavFooterViewModel = value; RaisePropertyChanged(); } }

        /// <summary>
        /// Tapping a row passes its DailyLog to NavigateToDetail; null or ignored taps do nothing.
        /// </summary>
        public ICommand OpenDetailsCommand => _openDetailsCommand ?? (_openDetailsCommand = new DelegateCommand<DailyLog>(NavigateToDetail));
        public ICommand SaveCurrentNavigationParametersCommand => _saveCurrentNavigationParametersCommand ?? (_saveCurrentNavigationParametersCommand = new Command(SaveCurrentNavigationParameters));

        /// <summary>
        /// Opens the create page for the current project; when creation finishes, OnNavigatedTo
        /// receives the "DailyLogCreated" parameter.
        /// </summary>
        public ICommand ActionCommand => _ActionCommand ?? (_ActionCommand = new Command(async () => await GoToCreateDailyLogPage()));

        /// <summary>
        /// Also raises a change for the save command, because that command reads this value.
        /// </summary>
        public int CurrentTopIndex { get => _currentTopIndex; set { if (_currentTopIndex == value) return; _currentTopIndex = value; RaisePropertyChanged(nameof(SaveCurrentNavigationParametersCommand)); RaisePropertyChanged(); } }

        /// <summary>
        /// The comparison reads through the property getter, which returns the same backing field.
        /// </summary>
        public DateTimeOffset? LastSyncDate { get => _lastSyncDate; set { if (Equals(LastSyncDate, value)) return; _lastSyncDate = value; RaisePropertyChanged(); } }

        public int SyncErrorCount { get => _syncErrorCount; set { if (_syncErrorCount == value) return; _syncErrorCount = value; RaisePropertyChanged(); } }

        public bool CanCreateDailyLogs { get => _canCreateDailyLogs; set { if (_canCreateDailyLogs == value) return; _canCreateDailyLogs = value; RaisePropertyChanged(); } }

        /// <summary>
        /// Set only inside UpdateDailyLogGroups, after the groups are replaced, so the view can
        /// find the entry just created; null when the reload was not caused by a creation.
        /// </summary>
        public DailyLog NewlyCreatedDailyLog { get => _newlyCreatedDailyLog; set { if (Equals(_newlyCreatedDailyLog, value)) return; _newlyCreatedDailyLog = value; RaisePropertyChanged(); } }
        //fix race conditions
        public bool IgnoreSelectedIndexEvent { get => _ignoreSelectedIndexEvent; set { if (_ignoreSelectedIndexEvent == value) return; _ignoreSelectedIndexEvent = value; RaisePropertyChanged(); } }

        /// <summary>
        /// The projectService and hostedModuleService arguments go only to the footer. This view
        /// model's own service properties arrive through [Dependency] property injection, which
        /// Unity performs after the constructor returns, so they are not usable in here.
        /// </summary>
        public DailyLogViewModel(
            INavigationService navigationService,
            IDailyLogNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            ICustomResourceStringService customResourceStringService,
            IAppSettingService appSettingService,
            IHostedModuleService hostedModuleService,
            IProjectService projectService
            )
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            LoadingState = new ContentLoadingStateViewModel();
            _navigationMenuViewModel = navigationMenuViewModel;
           QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService, customResourceStringService, appSettingService, projectService, hostedModuleService, ProjectNavigationItem.DailyLogs);
        }

        /// <summary>
        /// Order matters: the project identifier has to be read before the role check, the guard
        /// and the loads that use it. The guard can return early, before any background work
        /// starts. After the ConfigureAwait(false) await, the rest can continue off the UI thread,
        /// which is why GetDailyLogs moves the collection update to the main thread itself.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            await _navigationMenuViewModel.LoadNavItems().ConfigureAwait(false);
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);
            // Written by SaveCurrentNavigationParameters, so it is only present when this page is
            // rebuilt from saved parameters.
            parameters.TryGetValue("TopVisibleIndex", out _previousTopIndex);
            CanCreateDailyLogs = await DailyLogRoleService.CheckIfUserCanCreateDailyLogs(ProjectIdentifier.ProjectId);

            // When the guard reports it acted during start-up, the fetch, pull and disk load are
            // all skipped.
            if (await ListPageNavigationGuard.TriggeredDuringStart(ProjectIdentifier, TeamNavigationService, this, WorkItemEntityType.DailyLog))
                return;

            ProjectService.StartBackgroundFetch(ProjectIdentifier);
            // Not awaited, so the cached list below loads at once. The first argument is false
            // here and true in PullToRefresh.
            SyncManager.StartBackgroundPull<DailyLog>(false, ProjectIdentifier, true);

            await GetDailyLogs();
        }

        /// <summary>
        /// Coming back from the create page with a "DailyLogCreated" identifier sets
        /// IgnoreSelectedIndexEvent first, so the selection changes caused by the list being
        /// replaced do not open a detail page. The new log is pushed in the background. Then the
        /// list is reloaded with the identifier so NewlyCreatedDailyLog can be set.
        /// UpdateDailyLogGroups clears the flag in its finally block.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.TryGetValue("DailyLogCreated", out ProjectItemIdentifier dailyLogIdentifier))
            {
                IgnoreSelectedIndexEvent = true;
                SyncManager.StartBackgroundPush();
                await GetDailyLogs(dailyLogIdentifier);
            }
            // Runs on every navigation to this page, whether or not a log was created.
            await TeamDialogService.AlertNewFeatures(TeamNavigationService);
        }
        private async Task GoToCreateDailyLogPage()
        {
            await TeamNavigationService.PushCreateDailyLogPage(ProjectIdentifier);
        }

        /// <summary>
        /// Loads from local storage and rebuilds the whole list. With the default identifier,
        /// IsEmpty is true and no newly created log is searched for. Loading state, last sync date
        /// and error count are updated around the rebuild.
        /// </summary>
        private async Task GetDailyLogs(ProjectItemIdentifier projectItemIdentifier = default)
        {
            await LoadingState.DiskStarted();
            var dailyLogs = await DailyLogService.GetDailyLogsAsync(ProjectIdentifier.ProjectId, Cts.Token).ConfigureAwait(false);
            DailyLog newlyCreatedDailyLog = null;
            if (!projectItemIdentifier.IsEmpty())
            {
                // Matched by ClientId, the identifier that RefreshDailyLog also falls back on when
                // Id is 0.
                newlyCreatedDailyLog = dailyLogs.FirstOrDefault(x => x.ClientId == projectItemIdentifier.ItemClientId);
            }
            LastSyncDate = await SyncManager.GetLastSyncDate<DailyLog>(ProjectIdentifier).ConfigureAwait(false);
            // Counts logs with their own send error or an error in a child. For example, five logs
            // where one has HasSendError and another has ChildHasError gives 2. A log with both
            // flags counts once.
            SyncErrorCount = dailyLogs.Count(x => x.HasSendError || x.ChildHasError);

            // The grouped collection is bound to the UI, so it is replaced on the main thread.
            // This is awaited, so the Any check below sees the new groups.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                await UpdateDailyLogGroups(dailyLogs, newlyCreatedDailyLog);
            });

            // GroupBy never yields an empty group, so this is false only when the service returned
            // no logs.
            if(DailyLogsGrouped.Any())
            {
                await LoadingState.DiskFinishedWithContent();
            }
            else
            {
                await LoadingState.DiskFinishedZeroContent();
            }
            ProjectName = await ProjectService.GetProjectName(ProjectIdentifier.ProjectId).ConfigureAwait(false);
            // Runs after the first successful load, so the restored index refers to rows that
            // already exist.
            if (!_scrollPositionSet)
            {
                _scrollPositionSet = true;
                CurrentTopIndex = _previousTopIndex;
            }
        }

        /// <summary>
        /// Groups by the calendar day of AssignedDate. For example, logs at 08:00 and 17:30 on the
        /// same day share one group. Groups keep the order in which each day first appears in
        /// dailyLogs; no sort is applied here.
        /// </summary>
        private async Task UpdateDailyLogGroups(List<DailyLog> dailyLogs, DailyLog newlyCreatedDailyLog = null)
        {
            List<DailyLogGroup<DateTimeOffset, DailyLog>> groupedDailyLogs = dailyLogs.GroupBy(x => (DateTimeOffset)x.AssignedDate.Date)
                    .Select(x => new DailyLogGroup<DateTimeOffset, DailyLog>(x.Key, x)).ToList();

            // A group is marked as having work as soon as one log has left the Created state.
            // Groups where every log is still Created keep HasNoWork as the group was built.
            foreach(var group in groupedDailyLogs)
            {
                foreach(var log in group)
                {
                    if(log.State != DailyLogState.Created)
                    {
                        group.HasNoWork = false;
                        break;
                    }
                }
            }

            // Only the collection swap is locked; grouping works on a local list that no other
            // handler can see.
            await _dailyLogGroupLock.WaitAsync();
            try
            {
                // Replaces every group in one operation, so cells refreshed before this point are
                // rebuilt from the new list.
                DailyLogsGrouped.ReplaceRange(groupedDailyLogs);
                NewlyCreatedDailyLog = newlyCreatedDailyLog;
            }
            catch (Exception e)
            {
                Logger.Log($"Expection with ReplaceRange in UpdateDailyLogGroups : {e.Message}");
            }
            finally
            {
                // Cleared in finally, so taps work again even if the replace threw, which keeps a
                // failed reload from blocking navigation.
                IgnoreSelectedIndexEvent = false;
                _dailyLogGroupLock.Release();
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Each subscription routes to one handler. A sync success reloads the whole list, a
            // send start or post-state change refreshes entries in place, a sync failure removes
            // an entry, and a quick-nav change rebuilds the footer tabs.
            subscriber.Subscribe<DailyLogSyncSuccessfulEvent, DailyLogSyncIdentifierAndKey>(async s => await UpdateList(s));
            subscriber.Subscribe<StartSendEvent, ProjectItemIdentifier>(pi => RefreshSingleCellData(pi));
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(postState => RefreshCellData(postState));
            subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>, SyncIdentifier<ProjectItemIdentifier>>(async x => await RemoveItem(x));
            subscriber.Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.DailyLogs));
        }

        /// <summary>
        /// Acts only on failures keyed PostDailyLog or PostDailyLogAttachment, and only when the
        /// item has a server Id. It removes the first entry with that Id from its group, then
        /// deletes the log through DailyLogService.
        /// </summary>
        private async Task RemoveItem(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            await _dailyLogGroupLock.WaitAsync();
            try
            {
                var itemIdentifier = syncIdentifier.Result;

                // An ItemId of 0 means the item never received a server Id, so nothing is matched
                // or deleted.
                if (itemIdentifier.ItemId != 0 && DailyLogsGrouped != null && DailyLogsGrouped.Any())
                {
                    switch (syncIdentifier.Key)
                    {
                        case FailedSyncKey.PostDailyLog:
                        case FailedSyncKey.PostDailyLogAttachment:
                            {
                                DailyLogGroup<DateTimeOffset, DailyLog> dailyLog = null;
                                //check the daily logs
                                foreach (var group in DailyLogsGrouped)
                                {
                                    if (group.Any(x=> x.Id == itemIdentifier.ItemId))
                                    {
                                        dailyLog = group;
                                        break;
                                    }
                                }
                                if (dailyLog != null)
                                {
                                    // BeginInvokeOnMainThread queues the removal and returns
                                    // without waiting, so the delete below may start before the
                                    // row disappears.
                                    Device.BeginInvokeOnMainThread(() => dailyLog.Remove(dailyLog.FirstOrDefault(x=> x.Id == itemIdentifier.ItemId)));
                                    await DailyLogService.DeleteDailyLog(itemIdentifier.ItemId).ConfigureAwait(false);
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log($"Expection while removing item from daily log group. : {e.Message}");
            }
            finally
            {
                _dailyLogGroupLock.Release();
            }
        }

        /// <summary>
        /// Handles only DailyLog syncs. A user-requested sync drives IsRequestedRefresh, the
        /// pull-to-refresh spinner. A background sync drives IsFetchingData. The loading state
        /// follows IsBusy in both cases.
        /// </summary>
        protected override async void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);
            if (syncStateChange.SyncType == typeof(DailyLog))
            {
                if (syncStateChange.Id == null)
                {
                    // A sync with no Id covers the whole list. For a user request, IsListSyncing
                    // copies IsFetchingData, so the pull spinner and the list indicator do not
                    // both show the same work.
                    IsListSyncing = syncStateChange.IsUserRequested ? IsFetchingData : syncStateChange.IsBusy;
                }
                IsRequestedRefresh = syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsRequestedRefresh;
                IsFetchingData = syncStateChange.IsUserRequested ? IsFetchingData : syncStateChange.IsBusy;
                if (syncStateChange.IsBusy)
                {
                    await LoadingState.NetworkStarted();
                }
                else
                {
                    await LoadingState.NetworkFinished();
                }
            }
        }

        public ICommand RefreshDailyLogCommand => _refreshDailyLogCommand ?? (_refreshDailyLogCommand = new DelegateCommand(PullToRefresh));
        /// <summary>
        /// If a DailyLog sync is already running, the spinner is cleared and nothing new starts.
        /// Otherwise a user-requested pull and a project fetch begin, and their progress comes back
        /// through OnSyncChanged.
        /// </summary>
        private void PullToRefresh()
        {
            if (SyncManager.IsSyncingItem<DailyLog>())
            {
                IsRequestedRefresh = false;
            }
            else
            {
                SyncManager.StartBackgroundPull<DailyLog>(true, ProjectIdentifier, true);
                ProjectService.StartBackgroundFetch(ProjectIdentifier, true);
            }
        }

        /// <summary>
        /// Visits every log in every group on the main thread. RefreshDailyLog reloads only the
        /// entry matching the posted item, so the cost grows with the list size. The lock is held
        /// for the whole walk.
        /// </summary>
        private async void RefreshCellData(ProjectItemPostStateChanged projectItemPostStateChanged)
        {
            if (DailyLogsGrouped == null || DailyLogService == null)
                return;

            await _dailyLogGroupLock.WaitAsync();

            await Device.InvokeOnMainThreadAsync(async () =>
            {
                try
                {
                    foreach (var dailyLogGroup in DailyLogsGrouped)
                    {
                        foreach (var observationItem in dailyLogGroup)
                        {
                            await RefreshDailyLog(projectItemPostStateChanged.ProjectItemIdentifier, dailyLogGroup, observationItem);
                        }
                        RaisePropertyChanged(nameof(dailyLogGroup));
                    }
                }
                catch (Exception e)
                {
                    Logger.Log($"Expection while refreshing cell data. : {e.Message}");
                }
            });

            _dailyLogGroupLock.Release();
        }

        private async void RefreshSingleCellData(ProjectItemIdentifier projectItemIdentifier)
        {
            if (DailyLogsGrouped == null || DailyLogService == null)
                return;

            await _dailyLogGroupLock.WaitAsync();

            var dailyLogGroupInfo = DailyLogsGrouped.Select(grp =>
            {
                // An entry matches by server Id once it has one, otherwise by ClientId, the same
                // rule RefreshDailyLog applies.
                if (grp.FirstOrDefault(dailyLog => (dailyLog.Id != 0 && projectItemIdentifier.ItemId == dailyLog.Id) || (dailyLog.Id == 0 && projectItemIdentifier.ItemClientId == dailyLog.ClientId)) is DailyLog foundItem)
                {
                    return (grp, foundItem);
                }
                else
                {
                    return (null, null);
                }
            }).FirstOrDefault(grpInfo => grpInfo.Item1 != null);

            // FirstOrDefault over tuples returns the default (null, null) pair when no group holds
            // the item, so the lock is released and nothing is refreshed.
            if (dailyLogGroupInfo.Equals(default((DailyLogGroup<DateTimeOffset, DailyLog>, DailyLog))))
            {
                _dailyLogGroupLock.Release();
                return;
            }

            await Device.InvokeOnMainThreadAsync(async () =>
            {
                try
                {
                    await RefreshDailyLog(projectItemIdentifier, dailyLogGroupInfo.Item1, dailyLogGroupInfo.Item2);
                    RaisePropertyChanged(nameof(DailyLogGroup<DateTimeOffset, DailyLog>));
                }
                catch (Exception e)
                {
                    Logger.Log($"Expection while refreshing cell data. : {e.Message}");
                }
            });

            _dailyLogGroupLock.Release();
        }

        /// <summary>
        /// Re-reads the stored copy by ClientId and copies only State and Id, keeping the current
        /// values when no copy is found. For example, an entry with Id 0 whose stored copy now has
        /// Id 42 and state Opened takes both values, and its group's HasNoWork becomes false. This
        /// method never sets HasNoWork back to true.
        /// </summary>
        private async Task RefreshDailyLog(ProjectItemIdentifier projectItemIdentifier, DailyLogGroup<DateTimeOffset, DailyLog> dailyLogGroup, DailyLog dailyLog)
        {
            if ((dailyLog.Id != 0 && projectItemIdentifier.ItemId == dailyLog.Id) || (dailyLog.Id == 0 && projectItemIdentifier.ItemClientId == dailyLog.ClientId))
            {
                var dl = await DailyLogService.GetDailyLogAsync(dailyLog.ClientId).ConfigureAwait(false);
                dailyLog.State = dl != null ? dl.State : dailyLog.State;
                dailyLog.Id = dl != null ? dl.Id : dailyLog.Id;
                RaisePropertyChanged(nameof(dailyLog));
                RaisePropertyChanged("ShowAssignedToMe");
                if (dailyLog.State != DailyLogState.Created)
                {
                    dailyLogGroup.HasNoWork = false;
                }
            }
        }

        /// <summary>
        /// Opened and Created logs open the detail page, which is used while a log is still being
        /// worked on. Every other state opens the review page. Taps are dropped while
        /// IgnoreSelectedIndexEvent is set.
        /// </summary>
        private async void NavigateToDetail(DailyLog dailyLog)
        {
            if (dailyLog != null && !IgnoreSelectedIndexEvent)
            {
                var dailyLogIdentifier = new ProjectItemIdentifier(dailyLog);
                if (dailyLog.State == DailyLogState.Opened ||
                    dailyLog.State == DailyLogState.Created)
                    await TeamNavigationService.PushDailyLogDetailPage(dailyLogIdentifier);
                else
                    await TeamNavigationService.PushDailyLogReviewPage(dailyLogIdentifier);
            }
        }

        /// <summary>
        /// Only the DailyLogs sync key triggers a full reload from disk; other keys are ignored
        /// here.
        /// </summary>
        private async Task UpdateList(DailyLogSyncIdentifierAndKey dailyLogSyncIdentifierAndKey)
        {
            if (dailyLogSyncIdentifierAndKey.SyncKey == DailyLogSyncKey.DailyLogs)
            {
                await GetDailyLogs();
            }
        }

        /// <summary>
        /// Back always goes to the to-do list instead of the previous page in the stack.
        /// </summary>
        protected override async void GoBack()
        {
            await TeamNavigationService.PushToDoList();
        }

        /// <summary>
        /// Stores the project identifier and the current top index with the current page's
        /// parameters, so a later Initialize of this page can restore the scroll position through
        /// "TopVisibleIndex".
        /// </summary>
        private void SaveCurrentNavigationParameters()
        {
            var navParams = new NavigationParameters().AddProjectIdentifierParameters(ProjectIdentifier);
            navParams.Add("TopVisibleIndex", CurrentTopIndex);
            TeamNavigationService.UpdateCurrentPageNavParams(navParams);
        }
    }
}
