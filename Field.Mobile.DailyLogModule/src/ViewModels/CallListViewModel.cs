/*
 * Drives a list screen of the call logs that belong to one daily log. Initialize reads the daily
 * log identifier from the navigation parameters, loads its children through DailyLogCallsService,
 * then starts a background pull through SyncManager. The list reloads when a call log stops
 * posting, when a call-log sync for the same daily log succeeds, or when a returning navigation
 * carries "CallLogsChanged". That flag is remembered and handed back on GoBack so the previous
 * page can react too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.DailyLogModule.ViewModels.Controls;
using Field.Models;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    /// <summary>
    /// View model for <see cref="DailyLogCallLog" />
    /// </summary>
    public class CallListViewModel : ItemListBaseViewModel<DailyLogCallLog, CallCell, IDailyLogNavigationService>
    {
        private IDailyLogService _dailyLogService;
        private IDailyLogCallsService _dailyLogCallsService;

        /// <summary>
        /// Injected by Unity after construction; the equality check skips redundant change
        /// notifications.
        /// </summary>
        [Dependency]
        public IDailyLogService DailyLogService
        {
            get => _dailyLogService;
            set
            {
                if (Equals(_dailyLogService, value))
                {
                    return;
                }

                _dailyLogService = value;
                RaisePropertyChanged(nameof(DailyLogService));
            }
        }

        [Dependency]
        public IDailyLogCallsService DailyLogCallsService
        {
            get => _dailyLogCallsService;
            set
            {
                if (Equals(_dailyLogCallsService, value))
                {
                    return;
                }

                _dailyLogCallsService = value;
                RaisePropertyChanged(nameof(DailyLogCallsService));
            }
        }

        /// <summary>
        /// Set in Initialize. Loading, pulling and both navigation paths pass it on, so they depend
        /// on Initialize having run first.
        /// </summary>
        private ProjectItemIdentifier _dailyLogIdentifier;
        private ICommand _ActionCommand;
        private ICommand _refreshCallLogsCommand;
        /// <summary>
        /// Both commands are built on first access and then reused for later bindings.
        /// </summary>
        public ICommand ActionCommand => _ActionCommand ?? (_ActionCommand = new Command(async () => await GoToCreate()));
        public ICommand RefreshCallLogsCommand => _refreshCallLogsCommand ?? (_refreshCallLogsCommand = new Command(PullToRefresh));

        /// <summary>
        /// Becomes true when a pushed page reports changes, stays true until the next Initialize,
        /// and decides whether GoBack sends "CallLogsChanged" back.
        /// </summary>
        private bool _callLogsChanged = false;

        /// <inheritdoc />
        public CallListViewModel(INavigationService navigationService,
            IDailyLogNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger) :
            base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, false)
        {
        }

        /// <inheritdoc />
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Reset before reading parameters so a reinitialized instance does not keep the flag
            // from an earlier visit.
            _callLogsChanged = false;
            _dailyLogIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.DailyLog);

            if (parameters.ContainsKey("CallLogsChanged"))
            {
                _callLogsChanged = true;
            }

            // Shows locally stored call logs first; the pull that follows can bring newer data,
            // and a successful call-log sync for this daily log is picked up by OnDailyLogSynced.
            await UpdateListAsync("daily log call list initial");

            SyncManager.StartBackgroundPull<DailyLogCallLog>(false, _dailyLogIdentifier);
        }

        /// <inheritdoc />
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // A new navigation already loaded and pulled in Initialize, so returning here avoids
            // doing both twice.
            if (IsNewNavigation(parameters))
            {
                return;
            }

            // Reloads only when the page being left reported changes; otherwise a background pull
            // is enough.
            if (parameters.ContainsKey("CallLogsChanged"))
            {
                _callLogsChanged = true;
                await UpdateListAsync("daily log call list log changed");
            }

            SyncManager.StartBackgroundPull<DailyLogCallLog>(false, _dailyLogIdentifier);
        }
        
        /// <inheritdoc />
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            subscriber.Subscribe<DailyLogSyncSuccessfulEvent, DailyLogSyncIdentifierAndKey>(async x => await OnDailyLogSynced(x));
            subscriber.Subscribe<PostCallLogEvent, ClientIdPostStateChanged>(async x => await OnCallLogPosted(x));
        }

        /// <inheritdoc />
        protected override CallCell CreateItemViewModel(DailyLogCallLog dailyLogCalls)
        {
            return new CallCell(dailyLogCalls);
        }

        /// <inheritdoc />
        protected override async Task<List<DailyLogCallLog>> GetCurrentItems(CancellationToken ct)
        {
            // With ConfigureAwait(false), the rest of this method, including setting LastSyncDate
            // and SyncErrorCount, may run off the UI thread.
            var callLogs = await DailyLogCallsService.GetChildren(_dailyLogIdentifier, ct, true).ConfigureAwait(false);
            LastSyncDate = await SyncManager.GetLastSyncDate<DailyLogCallLog>(_dailyLogIdentifier);
            // For example, five call logs of which two have HasSendError give SyncErrorCount 2.
            SyncErrorCount = callLogs.Count(x => x.HasSendError);
            return callLogs;
        }

        /// <inheritdoc />
        protected override bool IsEntityEqualToEntityViewModel(CallCell vmItem, DailyLogCallLog entity)
        {
            return vmItem.CallLog.Equals(entity);
        }

        /// <inheritdoc />
        protected override async Task<DailyLogCallLog> NavigateToDetailAsync(CallCell itemDetail)
        {
            // A null cell or cell without a call log returns null and navigates nowhere.
            var callLog = itemDetail?.CallLog;
            if (callLog != null)
            {
                // Passing the ClientId opens the shared create/edit page in edit mode for this
                // entry.
                await TeamNavigationService.PushCreateEditCallLog(_dailyLogIdentifier, itemDetail.CallLog.ClientId);
            }

            return callLog;
        }
        private async Task OnCallLogPosted(ClientIdPostStateChanged stateChanged)
        {
            // Only the end of a post (IsPosting false) triggers a reload; the start of a post is
            // ignored.
            if (!stateChanged.IsPosting)
            {
                await UpdateListAsync("daily log call posted");
            }
        }
        
        private async Task OnDailyLogSynced(DailyLogSyncIdentifierAndKey dailyLogSyncIdentifierAndKey)
        {
            // Both checks are needed: syncs of other keys or of other daily logs must not reload
            // this list.
            if (dailyLogSyncIdentifierAndKey.SyncKey == DailyLogSyncKey.CallLogs
                && dailyLogSyncIdentifierAndKey.ItemIdentifier.MatchesIdentifier(_dailyLogIdentifier))
            {
                await UpdateListAsync("daily log call list refreshed");
            }
        }

        /// <inheritdoc />
        protected override async void GoBack()
        {
            // Null parameters are sent when nothing changed, so the previous page gets no
            // "CallLogsChanged" key.
            NavigationParameters navParams = _callLogsChanged ? new NavigationParameters() { { "CallLogsChanged", true } } : null;
            await TeamNavigationService.Pop(navParams, true);
        }

        private async Task GoToCreate()
        {
            // Called without a ClientId, unlike the edit path, so the page opens for a new call
            // log.
            await TeamNavigationService.PushCreateEditCallLog(_dailyLogIdentifier);
        }

        /// <inheritdoc />
        protected override Type SyncingContentType => typeof(DailyLogCallLog);

        private void PullToRefresh()
        {
            // If a call-log sync is already running, only the refresh indicator is cleared instead
            // of starting a second pull.
            if (SyncManager.IsSyncingItem<DailyLogCallLog>())
            {
                IsRequestedRefresh = false;
            }
            else
            {
                // Passes true where the navigation paths pass false.
                SyncManager.StartBackgroundPull<DailyLogCallLog>(true, _dailyLogIdentifier);
            }
        }
    }
}
