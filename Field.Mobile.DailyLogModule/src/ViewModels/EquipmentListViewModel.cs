/*
 * Lists the equipment entries of one daily log, keeps their quantity and hour totals, and offers
 * to copy the previous day's entries when the current log has none. Initialize reads the daily log
 * identifier from the navigation parameters, loads the list through UpdateListAsync and then
 * starts a background pull. Later sync, post and project equipment events each trigger another
 * load. GetCurrentItems is the shared load step and also sets the totals, CanCopyPrevious, last
 * sync date and error count. A returning navigation that carries "EquipmentLogChanged" sets a flag
 * that GoBack passes on to the previous page.
 */
using Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.DailyLogModule.ViewModels.Controls;
using Field.Models;
using Prism.Behaviors;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using Prism.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;
using Field.DTOs.Enums;
using Field.Strings;
using Field.Mobile.Common.Events;
using Newtonsoft.Json;
using Prism.Mvvm;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    /// <summary>
    /// Gives the base list view model its item source, cell factory, equality test and detail
    /// navigation for DailyLogEquipment rows shown as EquipmentCell.
    /// </summary>
    public class EquipmentListViewModel : ItemListBaseViewModel<DailyLogEquipment, EquipmentCell, IDailyLogNavigationService>
    {
        /// <summary>
        /// Set in Initialize and used by every load, pull, navigation and copy, so these all act on
        /// the same daily log.
        /// </summary>
        private ProjectItemIdentifier _dailyLogIdentifier;
        private IDailyLogService _dailyLogService;
        private IDailyLogEquipmentService _dailyLogEquipmentService;

        /// <summary>
        /// Filled by Unity property injection rather than the constructor.
        /// </summary>
        [Unity.Dependency]
        public IDailyLogService DailyLogService
        {
            get { return _dailyLogService; }
            set
            {
                if (Equals(_dailyLogService, value)) return;
                _dailyLogService = value;
                RaisePropertyChanged();
            }
        }
        [Unity.Dependency]
        public IDailyLogEquipmentService DailyLogEquipmentService
        {
            get { return _dailyLogEquipmentService; }
            set
            {
                if (Equals(_dailyLogEquipmentService, value)) return;
                _dailyLogEquipmentService = value;
                RaisePropertyChanged();
            }
        }
        private int _totalQuantity;

        public int TotalQuantity
        {
            get { return _totalQuantity; }
            set
            {
                if (_totalQuantity == value)
                    return;
                _totalQuantity = value;
                RaisePropertyChanged();
            }
        }

        private double _totalHours;

        public double TotalHours
        {
            get { return _totalHours; }
            set
            {
                // Exact double comparison, so any difference in the computed total raises a change
                // notification.
                if (_totalHours == value)
                    return;
                _totalHours = value;
                RaisePropertyChanged();
            }
        }

        private bool _canCopyPrevious = false;

        public bool CanCopyPrevious
        {
            get { return _canCopyPrevious; }
            set
            {
                if (_canCopyPrevious == value)
                    return;
                _canCopyPrevious = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _backCommand;
        private ICommand _ActionCommand;
        private ICommand _refreshWorkLogsCommand;
        private ICommand _rollOverPreviousCommand;

        /// <summary>
        /// Reset in Initialize and set whenever a returning page reports a change; GoBack forwards
        /// it as a navigation parameter.
        /// </summary>
        private bool _equipmentLogsChanged = false;
        /// <summary>
        /// Refetched only when the current log has no entries; otherwise it keeps its last value.
        /// RollOverPreviousDay copies from this list, not from a new query.
        /// </summary>
        private List<DailyLogEquipment> _previousEquipmentLogs = new List<DailyLogEquipment>();

        /// <summary>
        /// Each command is created on first read and the same instance is returned after that.
        /// </summary>
        public ICommand BackCommand => _backCommand ?? (_backCommand = new Command(async () => await GoBack()));
        public ICommand ActionCommand => _ActionCommand ?? (_ActionCommand = new Command(async () => await GoToCreate()));

        public ICommand RefreshWorkLogsCommand => _refreshWorkLogsCommand ?? (_refreshWorkLogsCommand = new Command(PullToRefresh));

        public ICommand RollOverPreviousCommand => _rollOverPreviousCommand ?? (_rollOverPreviousCommand = new Command(async () => await RollOverPreviousDay()));

        public EquipmentListViewModel(INavigationService navigationService, IDailyLogNavigationService teamNavigationService,
            IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base(navigationService, teamNavigationService,
            eventAggregator, navigationMenuViewModel, logger, false)
        {
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            _equipmentLogsChanged = false;
            _dailyLogIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.DailyLog);

            if (parameters.ContainsKey("EquipmentLogChanged"))
            {
                _equipmentLogsChanged = true;
            }
            // The local list is loaded before the pull starts, so stored entries show first and
            // sync events refresh them later.
            await UpdateListAsync("daily log equipment list initial");

            SyncManager.StartBackgroundPull<DailyLogEquipment>(false, _dailyLogIdentifier, true);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // On a new navigation the method returns before any reload or pull.
            if (IsNewNavigation(parameters))
                return;

            // A reload happens only when the returning page reports a change; a pull is started
            // either way.
            if (parameters.ContainsKey("EquipmentLogChanged"))
            {
                _equipmentLogsChanged = true;
                await UpdateListAsync("daily log equipment list changed");
            }

            SyncManager.StartBackgroundPull<DailyLogEquipment>(false, _dailyLogIdentifier, true);
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            subscriber.Subscribe<DailyLogSyncSuccessfulEvent, DailyLogSyncIdentifierAndKey>(async x => await OnDailyLogSynced(x));

            subscriber.Subscribe<PostEquipmentLogEvent, ClientIdPostStateChanged>(async x => await OnEquipmentLogPosted(x));

            subscriber.Subscribe<ProjectSyncSuccessfulEvent, ProjectSyncKey>(async x => await OnProjectEquiptmentSynced(x));
        }

        private async Task OnProjectEquiptmentSynced(ProjectSyncKey syncKey)
        {
            if (syncKey == ProjectSyncKey.Equipment)
            {
                await UpdateListAsync("equipment synced, list refreshed");
            }
        }

        private async Task OnDailyLogSynced(DailyLogSyncIdentifierAndKey dailyLogSyncIdentifierAndKey)
        {
            // Both the sync key and the daily log identifier must match, so syncs of other logs or
            // other content leave this list alone.
            if (dailyLogSyncIdentifierAndKey.SyncKey == DailyLogSyncKey.EquipmentLogs
                && dailyLogSyncIdentifierAndKey.ItemIdentifier.MatchesIdentifier(_dailyLogIdentifier))
            {
                await UpdateListAsync("daily log equipment list refreshed");
            }
        }

        private async Task OnEquipmentLogPosted(ClientIdPostStateChanged stateChanged)
        {
            // Reloads once posting has finished, not when it begins.
            if (!stateChanged.IsPosting)
            {
                await UpdateListAsync("daily log equipment posted");
            }
        }

        protected override Type SyncingContentType => typeof(DailyLogEquipment);

        private void PullToRefresh()
        {
            // While a DailyLogWork sync is running, the pull is skipped and IsRequestedRefresh is
            // cleared so the refresh indicator stops.
            if (SyncManager.IsSyncingItem<DailyLogWork>())
            {
                IsRequestedRefresh = false;
                return;
            }
            SyncManager.StartBackgroundPull<DailyLogEquipment>(true, _dailyLogIdentifier, true);
        }

        protected override EquipmentCell CreateItemViewModel(DailyLogEquipment equipmentLog)
        {
            return new EquipmentCell(equipmentLog);
        }

        protected override async Task<List<DailyLogEquipment>> GetCurrentItems(CancellationToken ct)
        {
            var equipmentLogs = await DailyLogEquipmentService.GetChildren(_dailyLogIdentifier, ct, true).ConfigureAwait(false);
            // A missing quantity or missing hours count as 0. Hours are weighted by quantity. For
            // example, entries (Quantity 2, Hours 3) and (Quantity null, Hours 5) give
            // TotalQuantity 2 and TotalHours 6.
            TotalQuantity = equipmentLogs.Sum(x => x.Quantity.GetValueOrDefault(0));
            TotalHours = equipmentLogs.Sum(x => x.Quantity.GetValueOrDefault(0) * x.Hours.GetValueOrDefault(0));
            if (!equipmentLogs.Any())
            {
                //equipment logs are empty, get previous to check whether they can be copied
                _previousEquipmentLogs = await DailyLogEquipmentService.GetPreviousDaysEquipmentLogs(_dailyLogIdentifier, ct);
            }
            // True only when this log is empty and the previous day has entries. Any entry in the
            // current log forces false, whatever _previousEquipmentLogs holds.
            CanCopyPrevious = !equipmentLogs.Any() && _previousEquipmentLogs.Any();
            LastSyncDate = await SyncManager.GetLastSyncDate<DailyLogEquipment>(_dailyLogIdentifier);
            // Counts the entries whose send failed.
            SyncErrorCount = equipmentLogs.Count(x => x.HasSendError);

            return equipmentLogs;
        }

        protected override bool IsEntityEqualToEntityViewModel(EquipmentCell vmItem, DailyLogEquipment entity)
        {
            // Matching relies on DailyLogEquipment.Equals between the cell's entity and the loaded
            // one.
            return vmItem.Equipment.Equals(entity);
        }

        protected override async Task<DailyLogEquipment> NavigateToDetailAsync(EquipmentCell itemDetail)
        {
            // A null cell or a cell without Equipment returns null and does not navigate.
            var equipmentLog = itemDetail?.Equipment;
            if (equipmentLog != null)
            {
                await TeamNavigationService.PushCreateEditEquipmentLog(_dailyLogIdentifier, itemDetail.Equipment.ClientId);
            }
            return equipmentLog;
        }

        protected override void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);
            // Only sync changes for DailyLogEquipment touch the indicators.
            if (syncStateChange.SyncType == SyncingContentType)
            {
                // A user-requested sync drives IsRequestedRefresh and a background sync drives
                // IsFetchingData, while the other flag keeps its value. For example,
                // IsUserRequested true and IsBusy false clear IsRequestedRefresh and leave
                // IsFetchingData unchanged.
                IsRequestedRefresh = syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsRequestedRefresh;
                IsFetchingData = !syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsFetchingData;
            }
        }

        private async Task RollOverPreviousDay()
        {
            // Returns true only when the user picks Copy, and the previous day's entries are
            // copied only in that case.
            // The question names the day the entries are copied from.
            var previousDailyLog = await DailyLogService.GetPreviousDailyLog(await DailyLogService.GetDailyLogAsync(_dailyLogIdentifier, default), default);
            // If no previous daily log is found, the ?. yields null and string.Format inserts an
            // empty string where the date would go.
            var shouldCopy = await PageDialogService.DisplayAlertAsync(string.Format(DailyLogLocalization.CopyPreviousDayEquipmentQuestion, previousDailyLog?.AssignedDate.ToString("MMM d")),
                string.Empty, FieldLocalization.Copy, FieldLocalization.Cancel);
            if (shouldCopy)
            {
                var copiedLogs = new List<DailyLogEquipment>();
                // Each copy gets the current log's EnterpriseId and ItemId as DailyLogId. Only
                // description, quantity, hours and equipment id are carried over, so the copies
                // are new entries and not moved ones.
                foreach (var previousLog in _previousEquipmentLogs)
                {
                    var copiedLog = new DailyLogEquipment
                    {
                        EnterpriseId = _dailyLogIdentifier.EnterpriseId,
                        DailyLogId = _dailyLogIdentifier.ItemId,
                        Description = previousLog.Description,
                        Quantity = previousLog.Quantity,
                        Hours = previousLog.Hours,
                        EquipmentId = previousLog.EquipmentId
                    };
                    copiedLogs.Add(copiedLog);
                }
                // The copies are saved in one call and the list is then reloaded. Once the log has
                // entries, that reload turns CanCopyPrevious false.
                await DailyLogEquipmentService.SaveMultiplEquipmentLogEntries(copiedLogs);
                await UpdateListAsync("Rolled over previous day");
            }
        }

        private async Task GoBack()
        {
            // Passes the change flag only when something changed; otherwise the pop carries no
            // parameters.
            var navParams = _equipmentLogsChanged
                ? new NavigationParameters {{"EquipmentLogChanged", true}}
                : null;
            await TeamNavigationService.Pop(navParams, true);
        }

        private async Task GoToCreate()
        {
            // Passing no client id opens the create form instead of editing an existing entry.
            await TeamNavigationService.PushCreateEditEquipmentLog(_dailyLogIdentifier);
        }
    }
}
