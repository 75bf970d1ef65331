/*
 * Backs a settings page where the user chooses which projects' drawings are cached offline,
 * whether downloads may use only Wi‑Fi or Ethernet, and whether drawing notifications are on, and
 * shows the state of pending downloads. Initialize reads the stored settings into baseline fields
 * and the editable properties, then asks the download service for the pending count and turns
 * stored project ids into Project objects. The project selection page hands its result back
 * through OnNavigatedTo, and CanSave compares the current values with the baselines. Connectivity
 * events and DownloadQueueChangedEvent keep the paused and up-to-date flags current. Saving stores
 * the preferences, starts a background drawing pull for each selected project, records telemetry
 * and navigates back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.BackgroundDownload;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Drawings;
using Field.Strings;
using Newtonsoft.Json;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class DrawingPreferencesViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        /// <summary>
        /// Unity sets these services by property injection after the constructor runs, so they are
        /// used from Initialize onward and never from the constructor.
        /// </summary>
        [Dependency]
        public ISettingsService SettingsService
        {
            get => _settingsService;
            set
            {
                if (Equals(_settingsService, value)) return;
                _settingsService = value;
                RaisePropertyChanged(nameof(SettingsService));
            }
        }

        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value)) return;
                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        [Dependency]
        public IPermissionService PermissionService
        {
            get => _permissionService;
            set
            {
                if (Equals(_permissionService, value)) return;
                _permissionService = value;
                RaisePropertyChanged(nameof(PermissionService));
            }
        }

        [Dependency]
        public IUrlDownloadService DownloadService
        {
            get => _downloadService;
            set
            {
                if (Equals(_downloadService, value)) return;
                _downloadService = value;
                RaisePropertyChanged(nameof(DownloadService));
            }
        }

        [Dependency]
        public IConnectionService ConnectionService
        {
            get => _connectionService;
            set
            {
                if (Equals(_connectionService, value)) return;
                _connectionService = value;
                RaisePropertyChanged(nameof(ConnectionService));
            }
        }

        public ObservableCollection<Project> SelectedProjects { get; } = new ObservableCollection<Project>();

        /// <summary>
        /// The progress area shows while drawings are out of date, and also while downloads are
        /// paused even if nothing is pending.
        /// </summary>
        public bool DownloadProgressVisible => !AreDrawingUpToDate || DownloadsPaused;

        public bool DownloadsPaused
        {
            get => _downloadsPaused;
            set
            {
                if (_downloadsPaused == value) return;
                _downloadsPaused = value;
                // DownloadProgressVisible has no setter of its own, so every input it reads raises
                // its change here.
                RaisePropertyChanged(nameof(DownloadProgressVisible));
                RaisePropertyChanged(nameof(DownloadsPaused));
            }
        }

        /// <summary>
        /// Computed from FilesRemaining, so the FilesRemaining setter raises its change.
        /// </summary>
        public bool DownloadsCompleted => FilesRemaining == 0;

        public bool AreDrawingUpToDate
        {
            get => _areDrawingUpToDate;
            set
            {
                if (_areDrawingUpToDate == value) return;
                _areDrawingUpToDate = value;
                RaisePropertyChanged(nameof(DownloadProgressVisible));
                RaisePropertyChanged(nameof(AreDrawingUpToDate));
            }
        }

        public bool IsWifiOnly
        {
            get => _isWifiOnly;
            set
            {
                if (_isWifiOnly == value) return;
                _isWifiOnly = value;
                // CanSave is computed, so each preference setter raises it to refresh the Save
                // command binding.
                RaisePropertyChanged(nameof(CanSave));
                RaisePropertyChanged(nameof(IsWifiOnly));
            }
        }

        public bool AreNotificationsEnabled
        {
            get => _areNotificationsEnabled;
            set
            {
                if (_areNotificationsEnabled == value) return;
                _areNotificationsEnabled = value;
                RaisePropertyChanged(nameof(CanSave));
                RaisePropertyChanged(nameof(AreNotificationsEnabled));
            }
        }

        public int ProjectCount => SelectedProjects.Count;

        public int FilesRemaining
        {
            get => _filesRemaining;
            set
            {
                if (_filesRemaining == value) return;
                _filesRemaining = value;
                RaisePropertyChanged(nameof(DownloadsCompleted));
                RaisePropertyChanged(nameof(FilesRemaining));
            }
        }

        /// <summary>
        /// True when any preference differs from the baseline loaded in Initialize. The double
        /// negation compares the same as IsWifiOnly != _originalIsWifiOnly. For projects, a count
        /// change or a baseline id missing from the selection counts as a change. For example,
        /// baseline [1, 2] and selection [1, 3] have equal counts, but id 2 is missing, so the
        /// result is true.
        /// </summary>
        public bool CanSave => (!IsWifiOnly != !_originalIsWifiOnly
                                || _originalSelections.Count != SelectedProjects.Count
                                || _originalSelections.Any(x => SelectedProjects.All(y => x.Id != y.Id)))
                               || _originalAreNotificationEnabled != AreNotificationsEnabled;

        public ICommand SelectProjectsCommand => _selectProjectsCommand ?? (_selectProjectsCommand = new Command(async () => await GoToProjectSelection()));
        public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new Command(SaveDrawingPreferences));
        /// <summary>
        /// The view passes the chosen download type as a bool that is written straight into
        /// IsWifiOnly.
        /// </summary>
        public ICommand ToggleDownloadTypeCommand => _toggleDownloadTypeCommand ?? (_toggleDownloadTypeCommand = new Command<bool>(x => IsWifiOnly = x));

        public DrawingPreferencesViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) 
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        /// <summary>
        /// Async void, so the awaited steps finish after navigation has already continued.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Removing the handler before adding it keeps a repeated Initialize from attaching it
            // twice.
            ConnectionService.OnConnectivityChanged -= OnConnectivityChanged;
            ConnectionService.OnConnectivityChanged += OnConnectivityChanged;

            // The baselines are captured before the editable properties are set, so CanSave starts
            // out false.
            _originalAreNotificationEnabled = SettingsService.GetAreDrawingNotificatinosenabled();
            AreNotificationsEnabled = _originalAreNotificationEnabled;
            _originalIsWifiOnly = SettingsService.GetIsDrawingCacheWifiOnly();
            IsWifiOnly = _originalIsWifiOnly;

            // Awaiting on the captured context keeps the property setters below, and the
            // PropertyChanged events they raise, on the UI thread.
            var pendingCount = await DownloadService.GetPendingDownloadCount();
            FilesRemaining = pendingCount;

            // Drawings are considered up to date only when no download is pending at load time.
            AreDrawingUpToDate = FilesRemaining == 0;

            // This must run after IsWifiOnly is loaded, because CanDownload reads it.
            DownloadsPaused = !CanDownload();

            _originalSelections.Clear();
            // A null stored list is treated as empty, so the project fetch below is skipped.
            var cacheProjectIds = SettingsService.GetDrawingCacheProjectIds() ?? new List<int>();
            if (cacheProjectIds.Any())
            {
                var allProjects = await ProjectService.GetAllProjectsByCompanyAsync();
                foreach (var grouping in allProjects)
                {
                    // Projects are matched by id across every grouping. Stored ids that match no
                    // returned project are dropped silently.
                    _originalSelections.AddRange(grouping.Where(x => cacheProjectIds.Contains(x.Id)));
                }
                // SetSelectedProjects copies the items into SelectedProjects, so later edits to
                // the selection leave _originalSelections as the baseline.
                SetSelectedProjects(_originalSelections);
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Returns early when IsNewNavigation reports true. Only otherwise, when coming back
            // from another page, is the "SelectedProjects" parameter read.
            if (IsNewNavigation(parameters)) return;

            if (parameters.TryGetValue("SelectedProjects", out List<Project> selectedProjects))
            {
                SetSelectedProjects(selectedProjects);
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // The event carries the current queue length, which replaces FilesRemaining.
            subscriber.Subscribe<DownloadQueueChangedEvent, int>(UpdateFilesRemaining);
        }

        public override void Destroy()
        {
            base.Destroy();
            // Detaches the handler added in Initialize so the connection service no longer calls
            // into this destroyed view model.
            ConnectionService.OnConnectivityChanged -= OnConnectivityChanged;
        }

        private async void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Recomputed on each connectivity change. While paused, drawings are marked out of
            // date without querying the queue.
            DownloadsPaused = !CanDownload();
            if (DownloadsPaused)
            {
                AreDrawingUpToDate = false;
            }
            else
            {
                var queue = await DownloadService.GetPendingDownloads().ConfigureAwait(false);
                AreDrawingUpToDate = !queue.Any();
            }
        }

        private bool CanDownload()
        {
            // Requires the device to be online. When Wi‑Fi-only is set, it also needs Ethernet or
            // Wi‑Fi. For example, online over cellular with IsWifiOnly true gives false, and the
            // same with IsWifiOnly false gives true.
            return ConnectionService.IsOnline() && (!IsWifiOnly || IsWifiOnly && ConnectionService.HasEthernetOrWifi);
        }

        private void UpdateFilesRemaining(int fileCount)
        {
            FilesRemaining = fileCount;
            // A zero count does not set AreDrawingUpToDate back to true. Only Initialize and
            // OnConnectivityChanged set it true.
            if (FilesRemaining != 0)
            {
                AreDrawingUpToDate = false;
            }
        }

        private void SetSelectedProjects(List<Project> selectedProjects)
        {
            // A null list is ignored and the current selection is kept. Any other list replaces
            // the whole selection.
            if (selectedProjects == null) return;
            SelectedProjects.Clear();
            foreach (var project in selectedProjects)
            {
                SelectedProjects.Add(project);
            }
            // ProjectCount and CanSave are computed from the collection, so their changes are
            // raised by hand after it is refilled.
            RaisePropertyChanged(nameof(ProjectCount));
            RaisePropertyChanged(nameof(CanSave));
        }

        private async Task GoToProjectSelection()
        {
            // Hands the current selection to the project selection page as identifiers. The page's
            // result comes back through OnNavigatedTo.
            await TeamNavigationService.PushProjectSelectionPage(SelectedProjects.Select(x => new ProjectIdentifier(x)).ToList());
        }

        private async void SaveDrawingPreferences()
        {
            // Storage permission is requested only when at least one project is selected. With no
            // projects, the short-circuit skips the request.
            var storagePermission = !SelectedProjects.Any() || await PermissionService.GetStoragePermission();
            if (storagePermission)
            {
                SettingsService.SetDrawingCachePreferences(SelectedProjects.Select(x => x.Id).ToList(), IsWifiOnly, !AreNotificationsEnabled);
                // Recomputed because the saved Wi‑Fi-only choice can change whether downloads are
                // allowed right now.
                DownloadsPaused = !CanDownload();
                // Starts one background drawing pull for each selected project.
                InitialBackgroundSync(SelectedProjects);

                var telemetryProperties = new Dictionary<string, string>
                {
                    {"WifiOnly", IsWifiOnly.ToString()},
                    {"NotificationsEnabled", AreNotificationsEnabled.ToString()}
                };
                // With no projects the telemetry value is an empty string. Otherwise it is a JSON
                // array such as [{"Project":"12","ProjectName":"Site A"}], with a null description
                // sent as "".
                if (!SelectedProjects.Any())
                {
                    telemetryProperties.Add("OfflineRevisionsProjects", string.Empty);
                }
                else
                {
                    var projectList = SelectedProjects.Select(project => new Dictionary<string, string>
                    {
                        {"Project", project.Id.ToString()},
                        {"ProjectName", project.ProjectDescription ?? string.Empty}
                    });
                    telemetryProperties.Add("OfflineRevisionsProjects", JsonConvert.SerializeObject(projectList));
                }
                AppSettingTelemetryHelper.AddTelemetryEvent("DrawingPreferences", false, telemetryProperties);

                // Calls the base GoBack directly, so the unsaved-changes prompt in the override
                // below is skipped after a save.
                base.GoBack();
            }
            else
            {
                // When permission is denied, nothing is saved and the page stays open.
                PermissionService.DisplayNeedPermissionDialog(FieldLocalization.Alert_Dialog_Permission_Storage,
                    FieldLocalization.Alert_Dialog_Permission_Storage_Background_Message);
            }
        }

        private void InitialBackgroundSync(IEnumerable<Project> syncProjects)
        {
            foreach (var project in syncProjects)
            {
                SyncManager.StartBackgroundPull<DrawingItem>(true, new ProjectIdentifier(project));
            }
        }

        /// <summary>
        /// Prompts only when there are unsaved changes. Cancel or dismissing the sheet leaves the
        /// page open. Save navigates back only if the save gets storage permission.
        /// </summary>
        protected override async void GoBack()
        {
            if (CanSave)
            {
                var response = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.Unsaved_Changes, FieldLocalization.Cancel, null, FieldLocalization.Save, FieldLocalization.Dont_Save);
                if (response == FieldLocalization.Save)
                {
                    SaveDrawingPreferences();
                }
                else if (response == FieldLocalization.Dont_Save)
                {
                    base.GoBack();
                }
            }
            else
            {
                base.GoBack();
            }
        }

        /// <summary>
        /// Projects that were selected when the page loaded, kept as the baseline for CanSave.
        /// </summary>
        private readonly List<Project> _originalSelections = new List<Project>();
        private ISettingsService _settingsService;
        private IProjectService _projectService;
        private IPermissionService _permissionService;
        private IUrlDownloadService _downloadService;
        private IConnectionService _connectionService;
        private bool _downloadsPaused, _areDrawingUpToDate, _isWifiOnly, _areNotificationsEnabled;
        /// <summary>
        /// Stored values read in Initialize, kept as baselines for CanSave.
        /// </summary>
        private bool _originalIsWifiOnly, _originalAreNotificationEnabled;
        private int _filesRemaining;
        private ICommand _selectProjectsCommand, _saveCommand, _toggleDownloadTypeCommand;
    }
}
