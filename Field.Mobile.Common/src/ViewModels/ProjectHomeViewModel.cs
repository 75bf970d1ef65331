/*
 * Drives the project home screen: it loads a project's core data, header image, recent records,
 * bulletin and work-item metrics through injected services, and exposes them as bindable
 * properties and commands. On a new navigation with no project loaded, OnNavigatedTo resolves the
 * ProjectIdentifier from the parameters, starts a background fetch, and then runs the loaders in
 * order. GetProjectCoreData runs first because the later steps need Project. Afterwards, sync
 * events re-run only the loader that matches the synced piece of data. Loaders await with
 * ConfigureAwait(false) and hand property updates to the main thread. The commands push related
 * pages through the team navigation service.
 */
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Sync;
using Field.Models;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// Navigation-aware view model for one project. Every loader and navigation command keys off
    /// ProjectIdentifier, so it must be resolved before any of them runs.
    /// </summary>
    public class ProjectHomeViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        #region Property and Command Fields

        /// <summary>
        /// The backing fields are hidden from the debugger's variable windows, so only the public
        /// properties show up there.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IHostedModuleService hostedModuleService;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IConnectionService connectionService;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IProjectMetricsService projectMetricsService;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IProjectService projectService;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IEnterpriseService enterpriseService;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Project project;        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Enterprise enterprise;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string projectDates;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool noDatesSet;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Uri imageUri;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProjectIdentifier projectIdentifier;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ObservableCollection<IHostedModuleItem> hostedModuleItems = new ObservableCollection<IHostedModuleItem>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ObservableRangeCollection<RecentRecordCellViewModel> recentRecords = new ObservableRangeCollection<RecentRecordCellViewModel>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private QuickNavigationFooterViewModel quickNavFooterViewModel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Color infoFeedbackColor = Color.White;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Color contactsFeedbackColor = Color.White;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string bulletinHtml;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isRefreshEnabled = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProjectEntityMetrics rfiMetrics;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProjectEntityMetrics submittalMetrics;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProjectEntityMetrics issueMetrics;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProjectEntityMetrics dailyLogMetrics;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int totalItemsInProgress;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isSyncing = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isMetricsLoaded;

        // Cancellation for refreshing project data
        CancellationTokenSource _cts;

        // Service for managing the shared nav items
        private readonly INavigationMenuViewModel _navigationMenuViewModel;

        // Command to navigate to project info
        private DelegateCommand _navigateToProjectInfoCommand;

        // Command to navigate to project contacts
        private DelegateCommand _navigateToProjectContactsCommand;

        // Command to refresh recent records
        private DelegateCommand _refreshRecentRecordCommand;

        // Command to open/click bulletin
        private ICommand _openBulletinCommand;

        // Command to refresh the project when pull to refresh is activated
        private ICommand _refreshCommand;

        // Command to open/click on a metrics detail item
        private ICommand _openMetricsDetailCommand;
        #endregion

        #region Properties
        /// <summary>
        /// Service for managing hosted modules
        /// </summary>
        [Dependency]
        public IHostedModuleService HostedModuleService
        {
            get => hostedModuleService;
            set
            {
                // The equality guard stops PropertyChanged from being raised when the same
                // instance is assigned again. The other setters follow the same pattern.
                if (Equals(hostedModuleService, value)) return;
                hostedModuleService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// service for determining if the internet is accessible
        /// </summary>
        [Dependency]
        public IConnectionService ConnectionService
        {
            // Not a constructor parameter. Unity fills it through the [Dependency] attribute after
            // construction, so it is still null inside the constructor. OnNavigatedTo reads it to
            // set IsRefreshEnabled.
            get => connectionService;
            set
            {
                if (Equals(connectionService, value)) return;
                connectionService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Service for managing getting project metrics
        /// </summary>
        [Dependency]
        public IProjectMetricsService ProjectMetricsService
        {
            // Also injected by Unity after construction. Only GetProjectMetrics uses it.
            get => projectMetricsService;
            set
            {
                if (Equals(projectMetricsService, value)) return;
                projectMetricsService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Service for managing projects
        /// </summary>
        public IProjectService ProjectService
        {
            get => projectService;
            set
            {
                if (Equals(projectService, value)) return;
                projectService = value;
                // Also raises a change for RefreshCommand so bindings query the command again. The
                // getter returns the same cached command instance either way.
                RaisePropertyChanged(nameof(RefreshCommand));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Service for fetching enterprise data
        /// </summary>
        public IEnterpriseService EnterpriseService
        {
            get => enterpriseService;
            set
            {
                if (Equals(enterpriseService, value)) return;
                enterpriseService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Collection of hosted modules the user has permissions to
        /// </summary>
        public ObservableCollection<IHostedModuleItem> HostedModuleItems
        {
            get => hostedModuleItems;
            set
            {
                // Compares through the getter, which returns the same field, so an identical
                // collection is ignored.
                if (Equals(HostedModuleItems, value)) return;
                hostedModuleItems = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Collection of the project's recent records
        /// </summary>
        public ObservableRangeCollection<RecentRecordCellViewModel> RecentRecords
        {
            get => recentRecords;
            set
            {
                // GetRecentRecords assigns a new collection on each load. Bindings are therefore
                // notified through this setter, not through collection change events.
                if (Equals(RecentRecords, value)) return;
                recentRecords = value;
                RaisePropertyChanged();
            }
        }        

        /// <summary>
        /// The project being viewed
        /// </summary>
        public Project Project
        {
            get => project;
            set
            {
                // GetProjectCoreData assigns through this setter only on the first load. Later
                // loads call Overwrite on the existing instance, so this notification does not
                // fire for them.
                if (Equals(project, value)) return;
                project = value; 
                RaisePropertyChanged(nameof(RefreshCommand));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The enterprise that loaded the project
        /// </summary>
        public Enterprise Enterprise
        {
            get => enterprise;
            set
            {
                if (Equals(enterprise, value)) return;
                enterprise = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The project's start and end date in string format
        /// </summary>
        public string ProjectDates
        {
            get => projectDates;
            set
            {
                // Ordinal comparison, so two nulls count as equal and casing differences count as
                // a change.
                if (string.Equals(projectDates, value, StringComparison.Ordinal)) return;
                projectDates = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True when the project has neither a start nor an end date
        /// </summary>
        public bool NoDatesSet
        {
            get => noDatesSet;
            set
            {
                // SetProjectDates sets this to true when the project has neither a start nor an
                // end date.
                if (noDatesSet == value) return;
                noDatesSet = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The header image of the project
        /// </summary>
        public Uri ImageUri
        {
            get => imageUri;
            set
            {
                // Uri's equality operator compares the addresses, so a new Uri built from the same
                // string raises no change.
                if (imageUri == value) return;
                imageUri = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Feedback color of the project info button
        /// </summary>
        public Color InfoFeedbackColor
        {
            get => infoFeedbackColor;
            set
            {
                if (infoFeedbackColor == value) return;
                infoFeedbackColor = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Feedback color of the project contacts button
        /// </summary>
        public Color ContactsFeedbackColor
        {
            get => contactsFeedbackColor;
            set
            {
                if (contactsFeedbackColor == value) return;
                contactsFeedbackColor = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Identifier of the project being viewed
        /// </summary>
        public ProjectIdentifier ProjectIdentifier
        {
            get => projectIdentifier;
            set
            {
                // Uses the default equality comparer for ProjectIdentifier. Assigning an equal
                // identifier does not notify the refresh command binding again.
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(projectIdentifier, value)) return;
                projectIdentifier = value;
                RaisePropertyChanged(nameof(RefreshCommand));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// View model of the quick navigation footer
        /// </summary>
        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get => quickNavFooterViewModel;
            set
            {
                if (Equals(quickNavFooterViewModel, value)) return;
                quickNavFooterViewModel = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The project's bulletin as html
        /// </summary>
        public string BulletinHtml
        {
            get => bulletinHtml;
            set
            {
                if (string.Equals(bulletinHtml, value, StringComparison.Ordinal)) return;
                bulletinHtml = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Whether pull to refresh is enabled
        /// </summary>
        public bool IsRefreshEnabled
        {
            get => isRefreshEnabled;
            set
            {
                if (isRefreshEnabled == value) return;
                isRefreshEnabled = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set by GetProjectMetrics. It is null when the metrics list has no Rfi entry, and
        /// NavigateToMetricsDetail ignores null. The other three metric properties work the same
        /// way.
        /// </summary>
        public ProjectEntityMetrics RfiMetrics
        {
            get => rfiMetrics;
            set
            {
                if (Equals(rfiMetrics, value)) return;
                rfiMetrics = value;
                RaisePropertyChanged();
            }
        }

        public ProjectEntityMetrics SubmittalMetrics
        {
            get => submittalMetrics;
            set
            {
                if (Equals(submittalMetrics, value)) return;
                submittalMetrics = value;
                RaisePropertyChanged();
            }
        }

        public ProjectEntityMetrics IssueMetrics
        {
            get => issueMetrics;
            set
            {
                if (Equals(issueMetrics, value)) return;
                issueMetrics = value;
                RaisePropertyChanged();
            }
        }

        public ProjectEntityMetrics DailyLogMetrics
        {
            get => dailyLogMetrics;
            set
            {
                if (Equals(dailyLogMetrics, value)) return;
                dailyLogMetrics = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Sum of the items in progress over all metrics
        /// </summary>
        public int TotalItemsInProgress
        {
            get => totalItemsInProgress;
            set
            {
                if (totalItemsInProgress == value) return;
                totalItemsInProgress = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Written only in OnSyncChanged, on the main thread, and only for background syncs of this
        /// project. During a user-requested sync it copies IsFetchingData instead.
        /// </summary>
        public bool IsSyncing
        {
            get => isSyncing;
            set
            {
                if (isSyncing == value) return;
                isSyncing = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True whenever the metrics service returned any entry, even if none of them matched the
        /// four entity types shown here.
        /// </summary>
        public bool IsMetricsLoaded
        {
            get => isMetricsLoaded;
            set
            {
                if (isMetricsLoaded == value) return;
                isMetricsLoaded = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Creates the token source on first read and returns the same one after that.
        /// </summary>
        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());
        #endregion

        #region Commands
        /// <summary>
        /// Each command is created on first access and cached, so bindings always get the same
        /// instance.
        /// </summary>
        public ICommand NavigateToProjectInfoPage =>
            _navigateToProjectInfoCommand ?? (_navigateToProjectInfoCommand = new DelegateCommand(NavigateToProjectInfo));

        public ICommand NavigateToProjectContactsCommand =>
            _navigateToProjectContactsCommand ?? (_navigateToProjectContactsCommand = new DelegateCommand(NavigateToProjectContacts));

        /// <summary>
        /// DelegateCommand takes an Action, so the async lambda runs fire-and-forget and Execute
        /// returns before the records have loaded.
        /// </summary>
        public ICommand RefreshRecentRecordsCommand =>
            _refreshRecentRecordCommand ?? (_refreshRecentRecordCommand = new DelegateCommand(async () => await RefreshRecentRecords()));

        /// <summary>
        /// Uses the Xamarin.Forms Command with no CanExecute, so it is always enabled.
        /// </summary>
        public ICommand OpenBulletinCommand =>
            _openBulletinCommand ?? (_openBulletinCommand = new Command(NavigateToBulletin));

        public ICommand RefreshCommand =>
            _refreshCommand ?? (_refreshCommand = new Command(RefreshProject));

        /// <summary>
        /// The binding passes the tapped ProjectEntityMetrics as the command parameter. A null
        /// parameter is handled in NavigateToMetricsDetail.
        /// </summary>
        public ICommand OpenMetricsDetailCommand =>
            _openMetricsDetailCommand ?? (_openMetricsDetailCommand = new Command<ProjectEntityMetrics>(async x => await NavigateToMetricsDetail(x)));
        #endregion

        /// <summary>
        /// ConnectionService and ProjectMetricsService are not constructor parameters; they are
        /// injected as properties. The footer is built from TeamNavigationService, which the base
        /// constructor provides, with ProjectHome as its current item.
        /// </summary>
        public ProjectHomeViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger, IProjectService projectService, IEnterpriseService enterpriseService, ICustomResourceStringService customResourceStringService, IAppSettingService appSettingService, IHostedModuleService hostedModuleService)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _navigationMenuViewModel = navigationMenuViewModel;
            ProjectService = projectService;
            EnterpriseService = enterpriseService;
            HostedModuleService = hostedModuleService;
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService, customResourceStringService, appSettingService, ProjectService, HostedModuleService, ProjectNavigationItem.ProjectHome, null);
        }

        /// <summary>
        /// Adds nothing beyond the base initialization. All loading happens in OnNavigatedTo.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
        }

        /// <summary>
        /// async void, because it overrides a navigation callback. When the page is returned to, it
        /// only reloads the shared nav items. A new navigation loads the data only while Project is
        /// still null.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (!IsNewNavigation(parameters))
            {
                await _navigationMenuViewModel.LoadNavItems().ConfigureAwait(false);
                return;
            }

            await _navigationMenuViewModel.LoadNavItems().ConfigureAwait(false);
            if (Project == null)
            {
                IsRefreshEnabled = ConnectionService.IsOnline();
                var projectIdentifierFromParams = parameters.GetProjectIdentifierFromParams();
                // Keeps the current identifier when the parameters carry ProjectIdentifier.Empty,
                // so a missing parameter does not clear an identifier that is already set.
                ProjectIdentifier = !projectIdentifierFromParams.Equals(ProjectIdentifier.Empty) ? projectIdentifierFromParams : ProjectIdentifier;
                // Starts a background fetch with false here, while RefreshProject passes true. The
                // sync state changes it produces are handled in OnSyncChanged and OnProjectSynced.
                ProjectService.StartBackgroundFetch(ProjectIdentifier, false);
                SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);
                // Must finish before the following steps. Marking the project as recent and
                // loading the bulletin both need Project.
                await GetProjectCoreData().ConfigureAwait(false);
                // GetProjectCoreData leaves Project null when the service returns no project, so
                // the records, bulletin and metrics are then skipped.
                if (Project != null)
                {
                    await ProjectService.MarkRecentProject(Project).ConfigureAwait(false);
                    await GetRecentRecords(ProjectIdentifier.ProjectId).ConfigureAwait(false);
                    await GetProjectBulletin().ConfigureAwait(false);
                    await GetProjectMetrics().ConfigureAwait(false);
                    // On iOS tablets the refresh flag is set to true and then queued back to false
                    // on the main thread, which toggles the refresh indicator once.
                    if (Device.RuntimePlatform == Device.iOS && Device.Idiom == TargetIdiom.Tablet)
                    {
                        IsRequestedRefresh = true;
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            IsRequestedRefresh = false;
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Recent-record changes reload the records list. Project and enterprise sync keys go to
        /// their handlers. Quick-nav changes rebuild the footer tabs for ProjectHome.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            subscriber.Subscribe<RecentRecordChangedEvent>(async () => await RefreshRecentRecords());
            subscriber.Subscribe<ProjectSyncSuccessfulEvent, ProjectSyncKey>(async key => await OnProjectSynced(key));
            subscriber.Subscribe<EnterpriseSyncSuccessfulEvent, EnterpriseSyncKey>(async key => await OnEnterpriseSynced(key));
            subscriber.Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.ProjectHome, null));
        }

        /// <summary>
        /// Reacts only to Project sync changes whose Id is the ProjectIdentifier of this view
        /// model. Changes for other types or other projects are ignored.
        /// </summary>
        protected override void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);
            if (syncStateChange.SyncType == typeof(Project)
                && syncStateChange.Id is ProjectIdentifier syncedIdentifier
                && ProjectIdentifier.Equals(syncedIdentifier))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The IsUserRequested flag decides which flag follows IsBusy. A background
                    // change with IsBusy true sets IsSyncing and IsFetchingData to true and leaves
                    // IsRequestedRefresh as it was. A user-requested change with IsBusy true sets
                    // IsRequestedRefresh, copies the current IsFetchingData into IsSyncing, and
                    // leaves IsFetchingData as it was.
                    IsSyncing = !syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsFetchingData;
                    IsRequestedRefresh = syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsRequestedRefresh;
                    IsFetchingData = !syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsFetchingData;
                });
            }
        }

        /// <summary>
        /// Each sync key re-runs only its own loader. Full clears the pull-to-refresh flag and
        /// reloads the nav items. Keys not listed are ignored.
        /// </summary>
        private async Task OnProjectSynced(ProjectSyncKey key)
        {
            switch (key)
            {
                case ProjectSyncKey.Settings:
                    await GetProjectBulletin().ConfigureAwait(false);
                    break;
                case ProjectSyncKey.CoreData:
                    await GetProjectCoreData().ConfigureAwait(false);
                    break;
                case ProjectSyncKey.Metrics:
                    await GetProjectMetrics().ConfigureAwait(false);
                    break;
                case ProjectSyncKey.Full:
                    IsRequestedRefresh = false;
                    await NavigationMenuViewModel.LoadNavItems();
                    break;
            }
        }

        /// <summary>
        /// When enterprise Ids finish syncing, core data is reloaded. The enterprise and header
        /// image come from that reload.
        /// </summary>
        private async Task OnEnterpriseSynced(EnterpriseSyncKey key)
        {
            if (key == EnterpriseSyncKey.Ids)
            {
                await GetProjectCoreData().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Loads the project and then derives the date text, enterprise and header image from it. A
        /// null result returns early and keeps whatever was shown before.
        /// </summary>
        private async Task GetProjectCoreData()
        {
            var loadedProject = await ProjectService.GetProjectInfo(ProjectIdentifier.ProjectId).ConfigureAwait(false);
            if (loadedProject == null) return;

            if (Project != null)
            {
                // Overwrite copies the new data into the existing Project instance, so anything
                // bound to that object keeps its reference. Both branches are awaited on the main
                // thread, so Project is set before the lines below read it.
                await Device.InvokeOnMainThreadAsync(() => Project.Overwrite(loadedProject));
            }
            else
            {
                await Device.InvokeOnMainThreadAsync(() => Project = loadedProject);
            }

            Device.BeginInvokeOnMainThread(() => ProjectDates = SetProjectDates(Project.StartDate, Project.EndDate));
            Enterprise = await EnterpriseService.GetEnterpriseById(Project.EnterpriseId).ConfigureAwait(false);
            // The project's own header image wins, and the enterprise's image is the fallback.
            // With neither image, or an empty string, ImageUri becomes null.
            var headerImage = Project.HeaderImageURl ?? Enterprise?.HeaderImageUrl;
            Device.BeginInvokeOnMainThread(() => ImageUri = !string.IsNullOrEmpty(headerImage) ? new Uri(headerImage) : null);
        }

        private async Task GetProjectBulletin()
        {
            // Does nothing until core data has loaded Project.
            if (Project == null) return;
            var bulletin = await ProjectService.GetProjectBulletinHtml(Project.Id).ConfigureAwait(false);
            Device.BeginInvokeOnMainThread(() =>
            {
                BulletinHtml = bulletin;
            });
        }

        /// <summary>
        /// Public entry point used by RefreshRecentRecordsCommand and the RecentRecordChangedEvent
        /// subscription.
        /// </summary>
        public async Task RefreshRecentRecords()
        {
            await GetRecentRecords(ProjectIdentifier.ProjectId).ConfigureAwait(false);
        }

        private async Task GetRecentRecords(int projectId)
        {
            var records = await ProjectService.GetRecentRecords(projectId).ConfigureAwait(false);
            // Sorted newest first by TimeStamp. OrderByDescending is stable, so records with equal
            // timestamps keep the order the service returned.
            records = records.OrderByDescending(record => record.TimeStamp).ToList();
            Device.BeginInvokeOnMainThread(() =>
            {
                // Each record is wrapped in a cell view model that shares this page's navigation
                // and hosted module services. The new collection is assigned on the main thread.
                RecentRecords = new ObservableRangeCollection<RecentRecordCellViewModel>(
                    records.Select(x => new RecentRecordCellViewModel(x, TeamNavigationService, HostedModuleService)));
            });
        }

        private async Task GetProjectMetrics()
        {
            var metrics = await ProjectMetricsService.GetProjectMetricsForProject(ProjectIdentifier.ProjectId).ConfigureAwait(false);
            Device.BeginInvokeOnMainThread(() =>
            {
                // FirstOrDefault keeps only the first entry of each entity type and leaves a
                // missing type null.
                RfiMetrics = metrics.FirstOrDefault(x => x.EntityType == WorkItemEntityType.Rfi);
                SubmittalMetrics = metrics.FirstOrDefault(x => x.EntityType == WorkItemEntityType.Submittal);
                IssueMetrics = metrics.FirstOrDefault(x => x.EntityType == WorkItemEntityType.Issue);
                DailyLogMetrics = metrics.FirstOrDefault(x => x.EntityType == WorkItemEntityType.DailyLog);
                // Missing metrics count as zero. For example, an Rfi entry shown in court only
                // with NumberInCourtTotal 3, plus an Issue entry with NumberProjectWideTotal 5,
                // and no Submittal or DailyLog entries, gives 3 + 5 + 0 + 0 = 8.
                TotalItemsInProgress = GetTotalForMetric(RfiMetrics) + GetTotalForMetric(SubmittalMetrics) + GetTotalForMetric(IssueMetrics) + GetTotalForMetric(DailyLogMetrics);
                IsMetricsLoaded = metrics.Any();
            });
        }

        /// <summary>
        /// Picks the in-court total when the metric is flagged ShowInCourtOnly, and the
        /// project-wide total otherwise. Null counts as 0.
        /// </summary>
        private int GetTotalForMetric(ProjectEntityMetrics metric)
        {
            if (metric == null) return 0;
            return metric.ShowInCourtOnly ? metric.NumberInCourtTotal : metric.NumberProjectWideTotal;
        }

        /// <summary>
        /// Builds the date-range text. Despite the name it also sets NoDatesSet when both dates are
        /// missing, in which case it returns an empty string.
        /// </summary>
        private string SetProjectDates(DateTimeOffset? startDate, DateTimeOffset? endDate)
        {
            var start = string.Empty;
            var end = string.Empty;

            if (startDate.HasValue)
            {
                // SpecifyKind keeps the clock time and drops the original offset, treating it as
                // UTC. LocalDateTime then converts it to the device's zone. The month abbreviation
                // follows the current culture.
                var utcStart = new DateTimeOffset(DateTime.SpecifyKind(startDate.Value.DateTime, DateTimeKind.Utc));
                start = utcStart.LocalDateTime.ToString("MMM dd, yyyy");
            }

            if (endDate.HasValue)
            {
                var utcEnd = new DateTimeOffset(DateTime.SpecifyKind(endDate.Value.DateTime, DateTimeKind.Utc));
                end = utcEnd.LocalDateTime.ToString("MMM dd, yyyy");
            }

            // The placeholders only show when exactly one date is present. For example, an end
            // date alone gives "Start - " followed by the formatted end date.
            if (string.IsNullOrEmpty(start)) start = "Start";
            if (string.IsNullOrEmpty(end)) end = "End";

            // Checks the nullable inputs, not the strings, because the strings were already given
            // placeholders above.
            if (!startDate.HasValue && !endDate.HasValue)
            {
                NoDatesSet = true;
                return string.Empty;
            }

            return start + " - " + end;
        }

        /// <summary>
        /// Shows the highlight color from the app's Colors class while the push is awaited, then
        /// restores white once the push completes.
        /// </summary>
        private async void NavigateToProjectContacts()
        {
            ContactsFeedbackColor = Colors.BritetecYellow100;
            await TeamNavigationService.PushProjectContactListPage(ProjectIdentifier);
            ContactsFeedbackColor = Color.White;
        }

        private async void NavigateToProjectInfo()
        {
            InfoFeedbackColor = Colors.BritetecYellow100;
            await TeamNavigationService.PushProjectInfoPage(ProjectIdentifier);
            InfoFeedbackColor = Color.White;
        }

        private async void NavigateToBulletin()
        {
            await TeamNavigationService.PushProjectBulletinPage(ProjectIdentifier);
        }

        /// <summary>
        /// Only metrics that are not shown in court only have a detail page. Null metrics and
        /// in-court-only metrics do nothing.
        /// </summary>
        private async Task NavigateToMetricsDetail(ProjectEntityMetrics metrics)
        {
            if (metrics != null && !metrics.ShowInCourtOnly)
            {
                await TeamNavigationService.PushProjectMetricDetailPage(ProjectIdentifier, metrics.EntityType);
            }
        }

        /// <summary>
        /// Starts a user-requested fetch only when a project is loaded, its id is non-zero and no
        /// sync for it is already running. Otherwise it sets IsRequestedRefresh to false straight
        /// away, so the pull-to-refresh indicator is cleared.
        /// </summary>
        private void RefreshProject()
        {
            var isRefreshing = false;
            if (Project != null && ProjectIdentifier.ProjectId != 0 && !SyncManager.IsSyncingItem<Project>(ProjectIdentifier))
            {
                isRefreshing = true;
                ProjectService.StartBackgroundFetch(ProjectIdentifier, true);
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                // When a fetch was started, the flag stays true until OnSyncChanged or the Full
                // sync key clears it.
                IsRequestedRefresh = isRefreshing;
            });
        }

        /// <summary>
        /// Also destroys the shared navigation menu view model, if there is one, after the base
        /// teardown.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            NavigationMenuViewModel?.Destroy();
        }

        /// <summary>
        /// Back navigation from this page pushes the to-do list rather than popping the page.
        /// </summary>
        protected override void GoBack()
        {
            TeamNavigationService.PushToDoList();
        }
    }
}
