/*
 * Backs a screen that lists the weather observations of one daily log and, when weather capture is
 * enabled for that log, one row per scheduled capture time plus an optional captured-weather
 * summary. Initialize reads the daily log identifier from the navigation parameters, loads
 * observations and then captured weather, and only then starts background pulls for the three
 * weather entity types. Later navigations back to the page repeat those pulls and reload
 * observations when a WeatherChanged flag arrives, and sync-success and post events for the same
 * log reload whichever section changed. Data is fetched with ConfigureAwait(false), so every bound
 * property is assigned inside a BeginInvokeOnMainThread callback.
 */
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.ViewModels.Controls;
using Field.Models;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Command = Xamarin.Forms.Command;
using Field.Mobile.DailyLogModule.Services.Interfaces;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    public class WeatherListViewModel : BaseNavigationAwareViewModel<IDailyLogNavigationService>
    {
        /// <summary>
        /// Set in Initialize from the navigation parameters; every service query, background pull,
        /// event filter and navigation call in this class is keyed by it.
        /// </summary>
        private ProjectItemIdentifier _dailyLogIdentifier;

        private IDailyLogService _dailyLogService;
        /// <summary>
        /// Filled by Unity property injection after construction rather than through the
        /// constructor; PopulateCapturedWeather queries capture settings only when this is
        /// non-null.
        /// </summary>
        [Dependency]
        public IDailyLogService DailyLogService
        {
            get => _dailyLogService;
            set
            {
                if (Equals(_dailyLogService, value))
                    return;

                _dailyLogService = value;
                RaisePropertyChanged();
            }
        }

        private IDailyLogWeatherService _dailyLogWeatherService;
        /// <summary>
        /// Injected the same way; supplies observations, capture settings, capture times, captured
        /// readings and the summary.
        /// </summary>
        [Dependency]
        public IDailyLogWeatherService DailyLogWeatherService
        {
            get => _dailyLogWeatherService;
            set
            {
                if (Equals(_dailyLogWeatherService, value))
                    return;

                _dailyLogWeatherService = value;
                RaisePropertyChanged();
            }
        }

	    private int _weatherCount;
        /// <summary>
        /// Set together with IsWeatherObservationsEmpty from the same list in
        /// UpdateObservationsAsync, so the two agree after every reload.
        /// </summary>
        public int WeatherCount
        {
            get => _weatherCount;
            set
            {
                if (_weatherCount == value)
                    return;

                _weatherCount = value;
                RaisePropertyChanged();
            }
        }

        private bool _isWeatherObservationsEmpty;
        public bool IsWeatherObservationsEmpty
        {
            get => _isWeatherObservationsEmpty;
            set
            {
                if (_isWeatherObservationsEmpty == value)
                    return;

                _isWeatherObservationsEmpty = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True only after capture settings were found with CaptureWeatherObservation set;
        /// PopulateCapturedWeather sets it false in every other case.
        /// </summary>
        private bool _isCapturingWeather;
        public bool IsCapturingWeather
        {
            get => _isCapturingWeather;
            set
            {
                if (_isCapturingWeather == value)
                    return;

                _isCapturingWeather = value;
                RaisePropertyChanged();
            }
        }

        private bool _canExpandCaptures;
        public bool CanExpandCaptures
        {
            get => _canExpandCaptures;
            set
            {
                if (_canExpandCaptures == value)
                    return;

                _canExpandCaptures = value;
                RaisePropertyChanged();
            }
        }

        private bool _showExpandedCaptures;
        public bool ShowExpandedCaptures
        {
            get => _showExpandedCaptures;
            set
            {
                if (_showExpandedCaptures == value)
                    return;

                _showExpandedCaptures = value;
                // Also raises a change for ToggleCapturedWeatherDetailsCommand so bindings on that
                // command are re-read after each toggle.
                RaisePropertyChanged(nameof(ToggleCapturedWeatherDetailsCommand));
                RaisePropertyChanged();
            }
        }

        private bool _hasSummary;
        /// <summary>
        /// True only when a summary exists and its date differs from today's local date: a summary
        /// dated yesterday gives true, one dated today gives false.
        /// </summary>
        public bool HasSummary
        {
            get => _hasSummary;
            set
            {
                if (_hasSummary == value)
                    return;

                _hasSummary = value;
                RaisePropertyChanged();
            }
        }

        private ObservableCollection<CapturedWeatherCellViewModel> _capturedWeather = new ObservableCollection<CapturedWeatherCellViewModel>();
        /// <summary>
        /// Replaced wholesale on each reload, so the view gets one change notification per rebuild;
        /// ToggleCaptureDetails instead edits the existing items in place.
        /// </summary>
        public ObservableCollection<CapturedWeatherCellViewModel> CapturedWeather
        {
            get => _capturedWeather;
            set
            {
                if (Equals(CapturedWeather, value))
                    return;

                _capturedWeather = value;
                RaisePropertyChanged(nameof(ToggleCapturedWeatherDetailsCommand));
                RaisePropertyChanged();
            }
        }

        private ObservableCollection<WeatherCellViewModel> _itemList = new ObservableCollection<WeatherCellViewModel>();
        /// <summary>
        /// Rebuilt as a new collection on every observation reload rather than edited item by item.
        /// </summary>
        public ObservableCollection<WeatherCellViewModel> ItemList
        {
            get => _itemList;
            set
            {
                if (Equals(ItemList, value))
                    return;

                _itemList = value;
                RaisePropertyChanged();
            }
        }

        private DailyLogCapturedWeatherSummary _weatherSummary;
        public DailyLogCapturedWeatherSummary WeatherSummary
        {
            get { return _weatherSummary; }
            set
            {
                if (Equals(_weatherSummary, value))
                    return;

                _weatherSummary = value;
                RaisePropertyChanged();
            }
        }

        private DateTimeOffset? _lastSyncDate;

        public DateTimeOffset? LastSyncDate
        {
            get => _lastSyncDate;
            set
            {
                if (Equals(_lastSyncDate, value))
                    return;

                _lastSyncDate = value;
                RaisePropertyChanged();
            }
        }

        private int _syncErrorCount;

        /// <summary>
        /// Number of observations in the latest reload whose HasSendError is set.
        /// </summary>
        public int SyncErrorCount
        {
            get => _syncErrorCount;
            set
            {
                if (_syncErrorCount == value)
                    return;

                _syncErrorCount = value;
                RaisePropertyChanged();
            }
        }

        private CancellationTokenSource _cts;
        private ICommand _backCommand;
        private ICommand _refreshWeatherCommand;
        private ICommand _addObservationCommand;
        private ICommand _toggleCapturedWeatherDetailsCommand;

        /// <summary>
        /// Created on first access and then shared by every load in this instance, so one
        /// cancellation would affect all of them.
        /// </summary>
        protected CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());


        /// <summary>
        /// Each command is created on its first read and cached, so bindings always receive the
        /// same instance.
        /// </summary>
        public ICommand BackCommand =>
            _backCommand ?? (_backCommand = new Command(async () => await GoBack()));

        public ICommand RefreshWeatherCommand =>
            _refreshWeatherCommand ?? (_refreshWeatherCommand = new Command(PullToRefresh));

        public ICommand AddObservationCommand =>
            _addObservationCommand ?? (_addObservationCommand = new Command(async () => await GoToCreate()));

        public ICommand ToggleCapturedWeatherDetailsCommand =>
            _toggleCapturedWeatherDetailsCommand ?? (_toggleCapturedWeatherDetailsCommand = new Command(ToggleCaptureDetails));

        /// <summary>
        /// Set when the page is re-entered carrying WeatherChanged; GoBack forwards it so the
        /// previous page also learns observations changed. Initialize resets it.
        /// </summary>
        private bool _weatherChanged = false;

        public WeatherListViewModel(INavigationService navigationService,
            IDailyLogNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel,
            logger) { }

        /// <summary>
        /// Runs as async void, so its caller cannot await it or see exceptions from the loads; the
        /// identifier must be read before either load because both query by it.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Expanding is offered only when the platform service reports no master-detail page;
            // in that case captures start collapsed, otherwise they start expanded and stay so.
            CanExpandCaptures = !RuntimePlatformService.ShouldUseMasterDetailPage();
            ShowExpandedCaptures = !CanExpandCaptures;

            _weatherChanged = false;

            _dailyLogIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.DailyLog);

            await UpdateObservationsAsync();

            await PopulateCapturedWeather(Cts.Token);

            // The pulls begin only after both initial loads finish; PullToRefresh is the only
            // caller here passing true as the first argument.
            SyncManager.StartBackgroundPull<DailyLogWeather>(false, _dailyLogIdentifier,true);
            SyncManager.StartBackgroundPull<DailyLogCapturedWeather>(false, _dailyLogIdentifier, true);
            SyncManager.StartBackgroundPull<DailyLogCapturedWeatherSummary>(false, _dailyLogIdentifier, true);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A new navigation has already been handled by Initialize, so returning here avoids a
            // second load and a duplicate set of pulls.
            if (IsNewNavigation(parameters))
                return;

            // The flag is kept so it travels further back when this page is popped in turn.
            if (parameters.ContainsKey("WeatherChanged"))
            {
                _weatherChanged = true;
                await UpdateObservationsAsync();
            }

            SyncManager.StartBackgroundPull<DailyLogWeather>(false, _dailyLogIdentifier, true);
            SyncManager.StartBackgroundPull<DailyLogCapturedWeather>(false, _dailyLogIdentifier, true);
            SyncManager.StartBackgroundPull<DailyLogCapturedWeatherSummary>(false, _dailyLogIdentifier, true);
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // Sync successes reload the matching section; finished posts of an observation reload
            // the observation list.
            subscriber.Subscribe<DailyLogSyncSuccessfulEvent, DailyLogSyncIdentifierAndKey>(async x => await OnDailyLogSynced(x));

            subscriber.Subscribe<PostWeatherObservationEvent, ClientIdPostStateChanged>(async x => await OnWeatherPosted(x));
        }

        private async Task OnDailyLogSynced(global::Common.Events.DailyLogSyncIdentifierAndKey dailyLogSyncIdentifierAndKey)
        {
            // Events for any other daily log are ignored.
            if (dailyLogSyncIdentifierAndKey.ItemIdentifier.MatchesIdentifier(_dailyLogIdentifier))
            {
                switch (dailyLogSyncIdentifierAndKey.SyncKey)
                {
                    case global::Common.Events.DailyLogSyncKey.Weather:
                        await UpdateObservationsAsync();
                        break;
                    // Summary and captured-weather keys both rebuild the whole captured section,
                    // since PopulateCapturedWeather reloads settings, times, readings and summary
                    // together.
                    case global::Common.Events.DailyLogSyncKey.CapturedWeatherSummary:
                    case global::Common.Events.DailyLogSyncKey.CapturedWeather:
                        // Only cancellation is caught and logged; any other exception escapes into
                        // the async subscription lambda.
                        try
                        {
                            await PopulateCapturedWeather(Cts.Token);
                        }
                        catch (OperationCanceledException e)
                        {
                            Logger.Log("Getting Captured Weather for dailylog was cancelled: " + e.Message);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Compared against SyncStateChanged.SyncType so only DailyLogWeather sync changes drive
        /// the refresh flags.
        /// </summary>
        protected Type SyncingContentType => typeof(DailyLogWeather);

        private void PullToRefresh()
        {
            // While a DailyLogWeather sync is already running, the refresh flag is cleared instead
            // of starting a second pull.
            if (SyncManager.IsSyncingItem<DailyLogWeather>()) {
                IsRequestedRefresh = false;
            } else {
                SyncManager.StartBackgroundPull<DailyLogWeather>(true, _dailyLogIdentifier, true);
            }
        }

        protected override void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);

            if (syncStateChange.SyncType == SyncingContentType)
            {
                // A user-requested change drives IsRequestedRefresh and any other drives
                // IsFetchingData, each leaving the other untouched: IsUserRequested true with
                // IsBusy false clears IsRequestedRefresh and keeps IsFetchingData as it was.
                IsRequestedRefresh = syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsRequestedRefresh;
                IsFetchingData = !syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsFetchingData;
            }
        }


        private async Task OnWeatherPosted(ClientIdPostStateChanged stateChanged)
        {
            // The start of a post is ignored; observations reload only once posting has finished.
            if (!stateChanged.IsPosting)
            {
                await UpdateObservationsAsync();
            }
        }


        private async Task PopulateCapturedWeather(CancellationToken ct)
        {
            // Settings are null when DailyLogService is not injected or none exist, and either way
            // the else branch turns capture off.
            var captureSettings = DailyLogService != null ? await DailyLogWeatherService.GetWeatherCaptureSettingsForDailyLog(_dailyLogIdentifier.ItemClientId, _dailyLogIdentifier.ItemId, ct).ConfigureAwait(false) : null;
            if(captureSettings != null && captureSettings.CaptureWeatherObservation)
            {

                // The three queries run one after another with the same token, so a cancellation
                // stops the rest and no UI update is queued.
                var capturedWeather = await DailyLogWeatherService.GetCapturedWeatherForDailyLog(_dailyLogIdentifier.ItemClientId, _dailyLogIdentifier.ItemId, ct).ConfigureAwait(false);
                var captureTimes = await DailyLogWeatherService.GetWeatherCaptureTimesForDailyLog(_dailyLogIdentifier.ItemClientId, _dailyLogIdentifier.ItemId, ct).ConfigureAwait(false);
                var summary = await DailyLogWeatherService.GetCapturedWeatherSummaryForDailyLog(_dailyLogIdentifier.ItemClientId, _dailyLogIdentifier.ItemId, ct).ConfigureAwait(false);

                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    IsCapturingWeather = true;
                    HasSummary = summary != null && DateTime.Now.Date != summary.DateTime.Date;
                    WeatherSummary = summary;
                    var weatherCells = new List<CapturedWeatherCellViewModel>();
                    // One cell per capture time, earliest first, paired with the first reading
                    // whose time of day equals that time exactly; with times 08:00 and 12:00 and
                    // readings at 08:00:00 and 12:05, the 12:00 cell gets null.
                    foreach (var captureTime in captureTimes.OrderBy(x => x.CaptureTime))
                    {
                        var weatherForCaptureTime = capturedWeather.FirstOrDefault(x => x.CapturedDateTime.TimeOfDay == captureTime.CaptureTime);
                        // New cells take the current expanded state, so rows built after a toggle
                        // match the others.
                        weatherCells.Add(new CapturedWeatherCellViewModel(weatherForCaptureTime, captureTime.CaptureTime, ShowExpandedCaptures));
                    }
                    CapturedWeather = new ObservableCollection<CapturedWeatherCellViewModel>(weatherCells);
                });
            }
            else
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    IsCapturingWeather = false;
                });
            }
        }


        private async Task UpdateObservationsAsync()
        {
            // Observations and the last sync date are both fetched before the UI thread is
            // touched.
            var weatherObservations = await DailyLogWeatherService.GetChildren(_dailyLogIdentifier, Cts.Token, true).ConfigureAwait(false);
            var lastSyncDate = await SyncManager.GetLastSyncDate<DailyLogWeather>(_dailyLogIdentifier).ConfigureAwait(false);

            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                WeatherCount = weatherObservations.Count;
                IsWeatherObservationsEmpty = !weatherObservations.Any();

                LastSyncDate = lastSyncDate;
                SyncErrorCount = weatherObservations.Count(x => x.HasSendError);

                var observationCells = new List<WeatherCellViewModel>();
                foreach (var observation in weatherObservations)
                {
                    // Each cell receives the identifier and navigation service it needs to act on
                    // its own observation.
                    observationCells.Add(new WeatherCellViewModel(observation, _dailyLogIdentifier, TeamNavigationService));
                }

                ItemList = new ObservableCollection<WeatherCellViewModel>(observationCells);
            });
        }

        private void ToggleCaptureDetails()
        {
            // The flag flips at once, while existing cells are updated later on the main thread.
            ShowExpandedCaptures = !ShowExpandedCaptures;

            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
                foreach(var item in CapturedWeather)
                {
                    item.ShowFullDetails = ShowExpandedCaptures;
                }
            });
        }

        private async Task GoToCreate()
        {
            await TeamNavigationService.PushDailyLogCreateEditWeatherObservationPage(_dailyLogIdentifier);
        }

        private async Task GoBack()
        {
            // Parameters are sent only when a change was recorded; otherwise null is passed to
            // Pop.
            var navParams = _weatherChanged
                ? new NavigationParameters {{"WeatherChanged", true}}
                : null;

            await TeamNavigationService.Pop(navParams, true);
        }
    }
}
