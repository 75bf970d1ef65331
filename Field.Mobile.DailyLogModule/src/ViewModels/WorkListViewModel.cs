/*
 * Shows the work log entries of one daily log, with totals and a copy-from-previous-day option
 * kept in step with local data and background sync. Initialize stores the daily log identifier
 * from the navigation parameters, loads the list through UpdateListAsync, and then starts a
 * background pull. The base list logic calls GetCurrentItems, which reads the entries, computes
 * totals, fetches the previous day's entries when the list is empty, and updates the sync status.
 * A finished work log sync for this daily log, or a finished post, reloads the list, and sync
 * state changes drive the two refresh indicators. The WorkLogsChanged flag is read from incoming
 * parameters and sent back when the page is popped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.DailyLogModule.ViewModels.Controls;
using Field.Mobile.DailyLogModule.Events;
using Field.Models;
using Field.Mobile.DailyLogModule.Services;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    public class WorkListViewModel:
        ItemListBaseViewModel<DailyLogWork, WorkCellViewModel, IDailyLogNavigationService>
    {
        /// <summary>
        /// The same key is read from incoming navigation parameters and written into the parameters
        /// GoBack sends, so only its presence carries meaning.
        /// </summary>
        private const string WorkLogsChangedKey = "WorkLogsChanged";

        /// <summary>
        /// Once set, this stays true until the next Initialize resets it, so GoBack reports a
        /// change even if later visits bring no key.
        /// </summary>
        private bool _workLogsChanged = false;
        private ProjectItemIdentifier _dailyLogIdentifier;
        /// <summary>
        /// Starts empty, so CanCopyPrevious stays false until an empty list triggers a fetch. It is
        /// refetched only when the current list is empty; otherwise it keeps its last value.
        /// </summary>
        private List<DailyLogWork> _previousWorkLogs = new List<DailyLogWork>();
        private IDailyLogService _dailyLogService;
        private IDailyLogWorkService _dailyLogWorkService;
        private int _totalQuantity;
        private double _totalHours;
        private bool _canCopyPrevious = false;
        private ICommand _backCommand;
        private ICommand _ActionCommand;
        private ICommand _refreshWorkLogsCommand;
        private ICommand _rollOverPreviousCommand;

        /// <summary>
        /// Filled by Unity property injection after construction, so it is null inside the
        /// constructor.
        /// </summary>
        [Dependency]
        public IDailyLogService DailyLogService
        {
            get => _dailyLogService;
            set
            {
                if (Equals(_dailyLogService, value)) return;
                _dailyLogService = value;
                RaisePropertyChanged(nameof(DailyLogService));
            }
        }

        [Dependency]
        public IDailyLogWorkService DailyLogWorkService
        {
            get => _dailyLogWorkService;
            set
            {
                if (Equals(_dailyLogWorkService, value)) return;
                _dailyLogWorkService = value;
                RaisePropertyChanged(nameof(DailyLogWorkService));
            }
        }

        public int TotalQuantity
        {
            get => _totalQuantity;
            set
            {
                if (_totalQuantity == value) return;
                _totalQuantity = value;
                RaisePropertyChanged(nameof(TotalQuantity));
            }
        }

        /// <summary>
        /// Sum of quantity times hours per entry, not a plain sum of hours.
        /// </summary>
        public double TotalHours
        {
            get => _totalHours;
            set
            {
                if (_totalHours == value) return;
                _totalHours = value;
                RaisePropertyChanged(nameof(TotalHours));
            }
        }

        public bool CanCopyPrevious
        {
            get => _canCopyPrevious;
            set
            {
                if (_canCopyPrevious == value) return;
                _canCopyPrevious = value;
                RaisePropertyChanged(nameof(CanCopyPrevious));
            }
        }

        /// <summary>
        /// Each command is created on first read and then reused.
        /// </summary>
        public ICommand BackCommand => _backCommand
            ?? (_backCommand = new Command(async () => await GoBack()));

        public ICommand ActionCommand => _ActionCommand
            ?? (_ActionCommand = new Command(async () => await GoToCreate()));

        /// <summary>
        /// Runs synchronously. The pull it starts reports back through OnSyncChanged and
        /// OnDailyLogSynced.
        /// </summary>
        public ICommand RefreshWorkLogsCommand => _refreshWorkLogsCommand
            ?? (_refreshWorkLogsCommand = new Command(PullToRefresh));

        public ICommand RollOverPreviousCommand => _rollOverPreviousCommand
            ?? (_rollOverPreviousCommand = new Command(async () => await RollOverPreviousDay()));

        public WorkListViewModel(INavigationService navigationService,
            IDailyLogNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService,
                teamNavigationService,
                eventAggregator,
                navigationMenuViewModel,
                logger,
                false)
        {
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // Both handlers are async lambdas. Their tasks are awaited inside the lambda, so each
            // reload runs after the event arrives and is not awaited by the publisher.
            subscriber.Subscribe<DailyLogSyncSuccessfulEvent, DailyLogSyncIdentifierAndKey>(async x =>
                await OnDailyLogSynced(x));
            subscriber.Subscribe<PostWorkLogEvent, ClientIdPostStateChanged>(async x =>
                await OnWorkLogPosted(x));
        }

        [SuppressMessage("Major Code Smell", "S4586:Non-async \"void\" method names should end with \"Async\"", Justification = "Overridden via Prism from the `Overridden Source`...")]
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Reset on each initialization. It turns true only if the incoming parameters contain
            // the key, whatever value the key holds.
            _workLogsChanged = false;
            _dailyLogIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.DailyLog);
            if (parameters.ContainsKey(WorkLogsChangedKey))
            {
                _workLogsChanged = true;
            }

            // Local entries are loaded first. The pull started next reloads the list later through
            // OnDailyLogSynced.
            await UpdateListAsync("daily log work list initial", false);

            SyncManager.StartBackgroundPull<DailyLogWork>(false, _dailyLogIdentifier, true);
        }

        [SuppressMessage("Major Code Smell", "S4586:Non-async \"void\" method names should end with \"Async\"", Justification = "Overridden via Prism from the `Overridden Source`...")]
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // The first arrival is handled by Initialize. Past this point only returns to an
            // existing page are handled.
            if (IsNewNavigation(parameters))
                return;

            if (parameters.ContainsKey(WorkLogsChangedKey))
            {
                _workLogsChanged = true;
                // The list is reloaded here only when the returning page sent the key; otherwise
                // the page relies on the background pull.
                await UpdateListAsync("daily log work list initial", false);
            }

            SyncManager.StartBackgroundPull<DailyLogWork>(false, _dailyLogIdentifier, true);
        }

        private async Task OnDailyLogSynced(DailyLogSyncIdentifierAndKey dailyLogSyncIdentifierAndKey)
        {
            // Both checks are needed. Sync events for other sync keys, or for other daily logs,
            // are ignored.
            if (dailyLogSyncIdentifierAndKey.SyncKey == DailyLogSyncKey.WorkLogs 
                && dailyLogSyncIdentifierAndKey.ItemIdentifier.MatchesIdentifier(_dailyLogIdentifier))
            {
                await UpdateListAsync("daily log work list refreshed", false);
            }
        }

        protected override Type SyncingContentType => typeof(DailyLogWork);

        private void PullToRefresh()
        {
            // If a work log sync is already running, the refresh indicator is cleared instead of
            // starting a second pull.
            if (SyncManager.IsSyncingItem<DailyLogWork>())
                IsRequestedRefresh = false;
            else
                SyncManager.StartBackgroundPull<DailyLogWork>(true, _dailyLogIdentifier, true);
        }

        protected override void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);
            if (syncStateChange.SyncType == SyncingContentType)
            {
                // A user-requested sync drives IsRequestedRefresh and any other sync drives
                // IsFetchingData, each leaving the other flag unchanged. For example,
                // IsUserRequested true and IsBusy false clears IsRequestedRefresh and keeps
                // IsFetchingData as it was.
                IsRequestedRefresh = syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsRequestedRefresh;
                IsFetchingData = !syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsFetchingData;
            }
        }

        private async Task OnWorkLogPosted(ClientIdPostStateChanged stateChanged)
        {
            // The list reloads when posting ends, not when it starts.
            if (!stateChanged.IsPosting)
            {
                await UpdateListAsync("daily log work posted", false);
            }
        }

        protected override WorkCellViewModel CreateItemViewModel(DailyLogWork dailyLogWork)
        {
            return new WorkCellViewModel(dailyLogWork);
        }

        protected override async Task<List<DailyLogWork>> GetCurrentItems(CancellationToken ct)
        {
            var workLogs = await DailyLogWorkService.GetChildren(_dailyLogIdentifier, ct, true)
                .ConfigureAwait(false);

            // Null values count as zero. For example, entries (quantity 2, hours 8) and (quantity
            // null, hours 4) give TotalQuantity 2 and TotalHours 16.
            TotalQuantity = workLogs.Sum(x => x.Quantity.GetValueOrDefault());
            TotalHours = workLogs.Sum(x => x.Quantity.GetValueOrDefault() * x.Hours.GetValueOrDefault());

            if (!workLogs.Any())
            {
                // Uses only the current daily log identifier. The service finds the earlier day
                // itself.
                _previousWorkLogs = await DailyLogWorkService.GetPreviousDaysWorkLogs(_dailyLogIdentifier, ct);  
            }  

            // Copying is offered only when this day has no entries and the previous day has at
            // least one.
            CanCopyPrevious = !workLogs.Any() && _previousWorkLogs.Any();         

            LastSyncDate = await SyncManager.GetLastSyncDate<DailyLogWork>(_dailyLogIdentifier)
                .ConfigureAwait(false);
            // Counts entries that failed to send. This count is separate from LastSyncDate.
            SyncErrorCount = workLogs.Count(x => x.HasSendError);

            return workLogs;
        }

        protected override bool IsEntityEqualToEntityViewModel(WorkCellViewModel vmItem, DailyLogWork entity)
        {
            // Matching relies on DailyLogWork.Equals between the cell's stored entry and the fresh
            // entity.
            return vmItem.WorkLog.Equals(entity);
        }

        protected override async Task<DailyLogWork> NavigateToDetailAsync(WorkCellViewModel itemDetail)
        {
            var workLog = itemDetail?.WorkLog;
            // A null cell, or a cell without an entry, skips navigation and returns null.
            if(workLog != null)
            {
                await TeamNavigationService.PushCreateEditWorkLog(_dailyLogIdentifier,
                    itemDetail.WorkLog.ClientId,
                    false);
            }

            return workLog;
        }

        /// <summary>
        /// Copies the entries held in _previousWorkLogs from the last list load into this daily log
        /// after the user confirms, then saves them in one call and reloads the list.
        /// </summary>
        private async Task RollOverPreviousDay()
        {
            // The question names the day the entries are copied from.
            var previousDailyLog = await DailyLogService.GetPreviousDailyLog(await DailyLogService.GetDailyLogAsync(_dailyLogIdentifier, default), default);
            // If no previous daily log is found, the format argument is null and the date part of
            // the question is left empty.
            var shouldCopy = await PageDialogService.DisplayAlertAsync(string.Format(DailyLogLocalization.CopyPreviousDayWorkQuestion, previousDailyLog?.AssignedDate.ToString("MMM d")),
                String.Empty, FieldLocalization.Copy, FieldLocalization.Cancel);

            if (shouldCopy)
            {                
                var copiedLogs = new List<DailyLogWork>();
                // Each copy takes this daily log's enterprise and item ids. Only the listed
                // content fields come from the source entry, and its ClientId is not set.
                foreach(var previousLog in _previousWorkLogs)
                {
                    var copiedLog = new DailyLogWork
                    {
                        EnterpriseId = _dailyLogIdentifier.EnterpriseId,
                        DailyLogId = _dailyLogIdentifier.ItemId,
                        Description = previousLog.Description,
                        Quantity = previousLog.Quantity,
                        Hours = previousLog.Hours,
                        GlobalUserId = previousLog.GlobalUserId,
                        OrganizationId = previousLog.OrganizationId,
                        OrgOrContactName = previousLog.OrgOrContactName
                    };
                    copiedLogs.Add(copiedLog);
                }

                // The new entries are saved as one batch before the reload, so the reload sees
                // them and CanCopyPrevious turns false.
                await DailyLogWorkService.SaveMultipleWorkLogEntries(copiedLogs, default(CancellationToken));
                await UpdateListAsync("Rolled over previous day", false);
            }
        }

        private async Task GoToCreate()
        {
            // A null client id opens the page for a new entry, where NavigateToDetailAsync passes
            // an existing entry's ClientId.
            await TeamNavigationService.PushCreateEditWorkLog(_dailyLogIdentifier, null, false);
        }

        private async Task GoBack()
        {
            // Parameters are sent only when a change was recorded; otherwise the pop carries null.
            var navParams = _workLogsChanged
                ? new NavigationParameters
                {
                    { WorkLogsChangedKey, true }
                }
                : null;
            await TeamNavigationService.Pop(navParams, true);
        }
    }
}
