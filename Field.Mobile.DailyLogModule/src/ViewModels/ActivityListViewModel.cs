/*
 * Shows one daily log's activity entries split into accident, delivery and visitor lists, and
 * opens the create/edit page to add or change an entry. Initialize reads the log identifier from
 * the navigation parameters, loads the daily log, then its section use, then the activity entries,
 * and then starts a background pull for that log. UpdateActivityLogInfoAsync rebuilds all three
 * lists whenever the view returns with "ActivityChanged", a post finishes, or an ActivityLogs sync
 * for this same log succeeds. Each rebuild swaps in whole new collections on the main thread.
 * ActivitiesChanged remembers that something was edited so GoBack can report it to the page below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Field.DTOs.Enums;
using Field.Models;
using Field.Models.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Events;
using Field.Mobile.DailyLogModule.Models;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Prism.Common;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    public class ActivityListViewModel : BaseNavigationAwareViewModel<IDailyLogNavigationService>
    {
        /// <summary>
        /// Backing source for the single token that every load in this view model passes to the
        /// services and checks before starting.
        /// </summary>
        private CancellationTokenSource _cts;
        
        #region Properties
        
        /// <summary>
        /// Creates the source on first read and then returns the same instance, so all loads share
        /// one token.
        /// </summary>
        protected CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        /// <summary>
        /// Unity sets this through property injection after construction, so it must be in place
        /// before Initialize calls GetDailyLogAsync.
        /// </summary>
        [Dependency]
        public IDailyLogService DailyLogService
        {
            get => _dailyLogService;
            set
            {
                if (Equals(_dailyLogService, value)) return;
                _dailyLogService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IDailyLogActivityService DailyLogActivityService
        {
            get => _dailyLogActivityService;
            set
            {
                if (Equals(_dailyLogActivityService, value)) return;
                _dailyLogActivityService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Replacing the collection also raises AccidentCount and AccidentEmpty, because both are
        /// computed from it. Adding items to the existing collection does not raise those two
        /// names, which is why reloads assign a new collection.
        /// </summary>
        public ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>> AccidentEntries
        {
            get => _accidentEntries;
            set
            {
                if (Equals(AccidentEntries, value)) return;
                _accidentEntries = value;
                
                RaisePropertyChanged(nameof(AccidentCount));
                RaisePropertyChanged(nameof(AccidentEmpty));
                RaisePropertyChanged();
            }
        }
        
        public ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>> DeliveryEntries
        {
            get => _deliveryEntries;
            set
            {
                if (Equals(DeliveryEntries, value)) return;
                _deliveryEntries = value;
                
                RaisePropertyChanged(nameof(DeliveryCount));
                RaisePropertyChanged(nameof(DeliveryEmpty));
                RaisePropertyChanged();
            }
        }

        public ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>> VisitorEntries
        {
            get => _visitorEntries;
            set
            {
                if (Equals(VisitorEntries, value)) return;
                _visitorEntries = value;
                
                RaisePropertyChanged(nameof(VisitorCount));
                RaisePropertyChanged(nameof(VisitorEmpty));
                RaisePropertyChanged();
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value) return;
                _isLoading = value;

                RaisePropertyChanged();
            }
        }
        
        public bool IsRefreshEnabled
        {
            get => _isRefreshEnabled;
            set
            {
                if (_isRefreshEnabled == value) return;
                _isRefreshEnabled = value;
            
                RaisePropertyChanged();
            }
        }
        
        /// <summary>
        /// Computed from whichever collection is current, so bindings only see a new value when a
        /// change notification for the name is raised.
        /// </summary>
        public int AccidentCount => AccidentEntries.Count;
        
        public int DeliveryCount => DeliveryEntries.Count;
        
        public int VisitorCount => VisitorEntries.Count;

        public bool AccidentEmpty => AccidentCount == 0;
        
        public bool DeliveryEmpty => DeliveryCount == 0;

        public bool VisitorEmpty => VisitorCount == 0;
        
        public bool ActivitiesChanged
        {
            get => _activitiesChanged;
            set
            {
                if (_activitiesChanged == value) return;
                _activitiesChanged = value;
                RaisePropertyChanged();
            }
        }

        public DailyLogSectionUse SectionUseModel
        {
            get => _sectionUseModel;
            set
            {
                if (Equals(_sectionUseModel, value)) return;
                _sectionUseModel = value;

                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set only from Initialize. Besides DailyLog itself it also notifies IsLoading so bindings
        /// re-read it, even though the stored loading value is not touched here.
        /// </summary>
        public DailyLog DailyLog
        {
            get => _dailyLog;
            private set
            {
                if (Equals(_dailyLog, value)) return;
                _dailyLog = value;

                RaisePropertyChanged();
                RaisePropertyChanged(nameof(IsLoading));
            }
        }

        public DateTimeOffset? LastSyncDate
        {
            get => _lastSyncDate;
            set
            {
                if (Equals(LastSyncDate, value)) return;
                _lastSyncDate = value;
                
                RaisePropertyChanged();
            }
        }

        public int SyncErrorCount
        {
            get => _syncErrorCount;
            set
            {
                if (_syncErrorCount == value) return;
                _syncErrorCount = value;

                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Each command is built on first read and cached, so the button binding and every entry's
        /// DetailSelectedCommand share one instance.
        /// </summary>
        public ICommand AddAccidentCommand =>
            _addAccidentCommand ?? (_addAccidentCommand =
                new DelegateCommand(() => OpenCreateEditActivityView(DailyLogActivityType.Accident)));

        public ICommand AddDeliveryCommand =>
            _addDeliveryCommand ?? (_addDeliveryCommand =
                new DelegateCommand(() => OpenCreateEditActivityView(DailyLogActivityType.Delivery)));

        public ICommand AddVisitorCommand =>
            _addVisitorCommand ?? (_addVisitorCommand =
               new DelegateCommand(() => OpenCreateEditActivityView(DailyLogActivityType.Visitor)));

        public ICommand ActivityTappedCommand =>
            _activityTappedCommand ?? (_activityTappedCommand =
                new DelegateCommand<DailyLogChildWithAttachmentCells<DailyLogActivity>>(EditActivity));
        #endregion
        
        private ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>> _accidentEntries =
            new ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>>();

        private ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>> _deliveryEntries =
            new ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>>();

        private ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>> _visitorEntries =
            new ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>>();

        private IDailyLogService _dailyLogService;

        private IDailyLogActivityService _dailyLogActivityService;

        /// <summary>
        /// Starts true and is cleared only inside the main-thread update of
        /// UpdateActivityLogInfoAsync. If the daily log is null, that method returns early and the
        /// view keeps showing as loading.
        /// </summary>
        private bool _isLoading = true;
        
        private bool _isRefreshEnabled = true;

        private bool _activitiesChanged;

        private DailyLogSectionUse _sectionUseModel;

        private DailyLog _dailyLog;

        private DateTimeOffset? _lastSyncDate;

        private int _syncErrorCount;

        private DelegateCommand _addAccidentCommand;

        private DelegateCommand _addDeliveryCommand;

        private DelegateCommand _addVisitorCommand;

        private DelegateCommand<DailyLogChildWithAttachmentCells<DailyLogActivity>> _activityTappedCommand;

        /// <summary>
        /// Assigned in Initialize and then used for every load, for matching sync events, and for
        /// navigation to the create/edit page.
        /// </summary>
        private ProjectItemIdentifier _dailyLogIdentifier;

        public ActivityListViewModel(INavigationService navigationService,
                                     IDailyLogNavigationService teamNavigationService,
                                     IEventAggregator eventAggregator,
                                     INavigationMenuViewModel navigationMenuViewModel,
                                     ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        { }

        /// <summary>
        /// Both handlers are async lambdas, so each event starts a reload without the publisher
        /// waiting on it.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // React to an activity log being posted
            subscriber.Subscribe<PostActivityLogEvent, ClientIdPostStateChanged>(async x => await OnActivityLogPosted(x));

            // React to sync changes
            subscriber.Subscribe<DailyLogSyncSuccessfulEvent, DailyLogSyncIdentifierAndKey>(async x => await OnDailyLogSynced(x));
        }

        /// <summary>
        /// Being async void, nothing can await this method, and an exception such as a cancellation
        /// thrown by ThrowIfCancellationRequested cannot be observed by the caller. The order of
        /// steps matters: DailyLog must be loaded first because both update methods do nothing
        /// while it is null.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _dailyLogIdentifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.DailyLog);
            // ConfigureAwait(false) lets the remaining steps continue off the main thread. This is
            // why the list and counter updates are posted through Device.BeginInvokeOnMainThread.
            DailyLog = await DailyLogService.GetDailyLogAsync(_dailyLogIdentifier, Cts.Token).ConfigureAwait(false);

            await UpdateSectionUseAsync();
            await UpdateActivityLogInfoAsync();

            // Started only after the locally stored entries have been loaded once, and scoped to
            // this log's identifier.
            SyncManager.StartBackgroundPull<DailyLogActivity>(false, _dailyLogIdentifier);
        }
        
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A first navigation is already handled by Initialize, so only a return to this page
            // goes on to the change check.
            if (IsNewNavigation(parameters)) return;

            // Only the presence of the key is checked, not its value. Returning from the
            // create/edit page with the key sets the flag and reloads the lists.
            if (parameters.ContainsKey("ActivityChanged"))
            {
                ActivitiesChanged = true;
                await UpdateActivityLogInfoAsync();
            }
        }

        /// <summary>
        /// Reloads only once posting has finished (IsPosting false). The handler does not check
        /// which log the post belongs to, so any finished post triggers a reload of this list.
        /// </summary>
        private async Task OnActivityLogPosted(ClientIdPostStateChanged stateChanged)
        {
            if (!stateChanged.IsPosting)
            {
                await UpdateActivityLogInfoAsync(); 
            }
        }

        private async Task OnDailyLogSynced(DailyLogSyncIdentifierAndKey dailyLogSyncIdentifierAndKey)
        {
            // Only syncs with the ActivityLogs key for this same daily log trigger a reload. Syncs for
            // other logs or other keys are ignored.
            if (dailyLogSyncIdentifierAndKey.SyncKey == DailyLogSyncKey.ActivityLogs &&
                dailyLogSyncIdentifierAndKey.ItemIdentifier.MatchesIdentifier(_dailyLogIdentifier))
            {
                await UpdateActivityLogInfoAsync();
            }
        }

        /// <summary>
        /// When something was edited, the page is popped with "ActivityChanged" set to true, the
        /// same key OnNavigatedTo reads. Otherwise the base navigation runs unchanged.
        /// </summary>
        protected override async void GoBack()
        {
            if (ActivitiesChanged)
            {
                await TeamNavigationService.Pop(new NavigationParameters
                                                    {
                                                        { "ActivityChanged", true }
                                                    });
            }
            else
            {
                base.GoBack();
            }
        }

        /// <summary>
        /// Opens the create/edit page in create mode for the given activity type within this log.
        /// </summary>
        private async void OpenCreateEditActivityView(DailyLogActivityType type)
        {
            await TeamNavigationService.PushDailyLogCreateEditActivityPage(_dailyLogIdentifier, type);
        }

        /// <summary>
        /// Ignores a null tap. Otherwise it opens the same page, identified by the entry's ClientId
        /// rather than a type.
        /// </summary>
        private async void EditActivity(DailyLogChildWithAttachmentCells<DailyLogActivity> activityLog)
        {
            if (activityLog == null) return;

            await TeamNavigationService.PushDailyLogCreateEditActivityPage(_dailyLogIdentifier, activityLog.Item.ClientId);
        }
        
        /// <summary>
        /// Throws if the shared token is cancelled. The lookup uses DailyLog.Id, not the identifier
        /// from the navigation parameters.
        /// </summary>
        private async Task UpdateSectionUseAsync()
        {
            Cts.Token.ThrowIfCancellationRequested();

            if (DailyLog != null)
            {
                SectionUseModel = await DailyLogService.GetDailyLogSectionUse(DailyLog.Id, Cts.Token);
            }
        }

        private async Task UpdateActivityLogInfoAsync()
        {
            // Throw cancellation here to kill things before accessing
            Cts.Token.ThrowIfCancellationRequested();

            // Leaves every list, counter and IsLoading as they are while no daily log is loaded.
            if (DailyLog == null) return;

            var activityLogs = await DailyLogActivityService.GetChildren(_dailyLogIdentifier, Cts.Token, true);
            // Entries marked IsPendingDelete are left out of the lists and also out of
            // SyncErrorCount.
            var validLogs = activityLogs.Where(x => !x.IsPendingDelete).ToList();
            // Read before the main-thread update so the time shown matches the data that was just
            // loaded.
            var lastSyncDate = await SyncManager.GetLastSyncDate<DailyLogActivity>(_dailyLogIdentifier);

            var accidentEntries = new List<DailyLogChildWithAttachmentCells<DailyLogActivity>>();
            var deliveryEntries = new List<DailyLogChildWithAttachmentCells<DailyLogActivity>>();
            var visitorEntries = new List<DailyLogChildWithAttachmentCells<DailyLogActivity>>();
            // The switch has no default, so an entry whose type is none of the three is dropped.
            // Example: two accidents, one visitor and one pending-delete delivery give
            // AccidentCount 2, VisitorCount 1 and DeliveryEmpty true.
            foreach (var activityLog in validLogs)
            {
                switch (activityLog.DailyLogActivityTypeId)
                {
                    case DailyLogActivityType.Accident:
                        // Wraps the entry together with one attachment cell view model per
                        // attachment, each created with the log identifier and false as its last
                        // argument.
                        accidentEntries.Add(new DailyLogChildWithAttachmentCells<DailyLogActivity>(activityLog,
                            activityLog.Attachments.Select(x =>
                                new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService,
                                    TeamNavigationService, false)))
                        {
                            // Tapping the entry's detail runs ActivityTappedCommand, which routes
                            // to EditActivity.
                            DetailSelectedCommand = ActivityTappedCommand
                        });

                        break;
                    case DailyLogActivityType.Delivery:
                        deliveryEntries.Add(new DailyLogChildWithAttachmentCells<DailyLogActivity>(activityLog,
                            activityLog.Attachments.Select(x =>
                                new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService,
                                    TeamNavigationService, false)))
                        {
                            DetailSelectedCommand = ActivityTappedCommand
                        });

                        break;
                    case DailyLogActivityType.Visitor:
                        visitorEntries.Add(new DailyLogChildWithAttachmentCells<DailyLogActivity>(activityLog,
                            activityLog.Attachments.Select(x =>
                                new AttachmentCellViewModel(x, _dailyLogIdentifier, RuntimePlatformService,
                                    TeamNavigationService, false)))
                        {
                            DetailSelectedCommand = ActivityTappedCommand
                        });

                        break;
                }   
            }

            // All bound state changes in one action posted to the main thread.
            // BeginInvokeOnMainThread returns before that action runs, so this method's task can
            // complete before the UI has been updated.
            Device.BeginInvokeOnMainThread(() =>
            {
                LastSyncDate = lastSyncDate;
                IsLoading = false;
                // Counts valid entries with a send error. For example, five valid entries with two
                // failed sends give 2.
                SyncErrorCount = validLogs.Count(x => x.HasSendError);

                // Assigning new collections goes through the setters, which raise the collection
                // name and its derived count and empty names.
                AccidentEntries = new ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>>(accidentEntries);
                DeliveryEntries = new ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>>(deliveryEntries);
                VisitorEntries = new ObservableRangeCollection<DailyLogChildWithAttachmentCells<DailyLogActivity>>(visitorEntries);

                // Raises the derived names once more after all three collections have been
                // replaced.
                RaisePropertyChanged(nameof(AccidentCount));
                RaisePropertyChanged(nameof(AccidentEmpty));

                RaisePropertyChanged(nameof(DeliveryCount));
                RaisePropertyChanged(nameof(DeliveryEmpty));

                RaisePropertyChanged(nameof(VisitorCount));
                RaisePropertyChanged(nameof(VisitorEmpty));
            });
        }
    }
}
