/*
 * Drives the developer debug page. Each action is a DelegateCommand that is created on first read
 * and then cached in its field. Services beyond those of the base class are set by Unity through
 * [Dependency] properties. Initialize reads the applied database schema version and the current
 * enterprise's feature flags, and any failure there is only logged. The download test queues the
 * URL in TestBackgroundDownload with the add command, starts the queue with the start command, and
 * reads status with the check command; it also offers a file-list command and a delete command.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Field.Mobile.Common.Services.BackgroundDownload;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DeveloperModule.Services.Interfaces;
using Field.Models;
using Field.Models.Test;
using Field.Strings;
using Newtonsoft.Json;
using Plugin.DownloadManager;
using Plugin.DownloadManager.Abstractions;
using Plugin.Settings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;

namespace Field.Mobile.DeveloperModule.ViewModels
{
    /// <summary>
    /// The debug page: the backdoor test, chaos mode, the database schema and migration, feature
    /// flags, the log export and an intentional crash; offline simulation, a settings reset, a test
    /// download, a test deep link and the slide-up test page.
    /// </summary>
    public class DebugPageViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        private DelegateCommand _testBackdoorServiceCommand;
        private DelegateCommand _restoreDemoDataCommand;
        private DelegateCommand _throwExceptionCommand;
        private DelegateCommand _rerunMigrationCommand;
        private DelegateCommand _exportLogsCommand;
        private DelegateCommand _goToSyncingEntitiesCommand;
        private DelegateCommand<EnterpriseFeature> _toggleFeatureCommand;
        private DelegateCommand _triggerSnackbarCommand;
        private DelegateCommand _clearAppSettingsCommand;
        private DelegateCommand _startBackgroundDownloadCommand;
        private DelegateCommand _addLinkForDownloadCommand;
        private DelegateCommand _startDownloadingCommand;
        private DelegateCommand _deleteDownloadedFileCommand;
        private DelegateCommand _checkDownloadsCommand;
        private DelegateCommand _getAllFileNamesCommand;
        private DelegateCommand _getPathForUrlCommand;
        private DelegateCommand _goDeepLinkCommand;
        private DelegateCommand _triggerSlideUpCommand;
        // Added by "add" and started together by "download".
        private readonly List<IDownloadFile> _filesToDownload = new List<IDownloadFile>();

        public DebugPageViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        /// <summary>
        /// Unity sets these properties after the constructor runs, so they are still null inside
        /// the constructor.
        /// </summary>
        [Dependency] public IChaosModeService ChaosModeService { get; set; }
        [Dependency] public IBackdoorTestService BackdoorTestService { get; set; }
        [Dependency] public ILocalDatabase LocalDatabase { get; set; }
        [Dependency] public IFeatureService FeatureService { get; set; }
        [Dependency] public IShareFilesService ShareFilesService { get; set; }
        [Dependency] public IBackgroundDownloadService BackgroundDownloadService { get; set; }
        [Dependency] public IUrlDownloadService UrlDownloadService { get; set; }
        [Dependency] public IDeepLinkService DeepLinkService { get; set; }

        /// <summary>
        /// The getter reads the service each time. Setting true enters chaos mode and setting false
        /// leaves it; no local copy is kept.
        /// </summary>
        public bool IsChaosMode
        {
            get => ChaosModeService.IsChaosActive;
            set
            {
                if (value)
                    ChaosModeService.EnterChaosMode();
                else
                    ChaosModeService.ExitChaosMode();
            }
        }

        /// <summary>
        /// Reads and writes AppSettingService.AppSimulatingOffline directly.
        /// </summary>
        public bool SimulateOffline
        {
            get => AppSettingService.AppSimulatingOffline;
            set => AppSettingService.AppSimulatingOffline = value;
        }

        public bool IsCrashButtonEnabled { get; set; }

        /// <summary>
        /// Lists the name and version of each loaded assembly whose name starts with "Field.",
        /// sorted by name, one per line. It is rebuilt on every read and covers only assemblies
        /// loaded at that moment.
        /// </summary>
        public string BuildInfo => string.Join(Environment.NewLine, AppDomain.CurrentDomain.GetAssemblies()
            .Select(a => a.GetName()).Where(n => n.Name.StartsWith("Field.")).OrderBy(n => n.Name).Select(n => $"{n.Name} {n.Version}"));

        public string DbSchemaDescription { get; set; }
        public long DbSchemaVersion { get; set; }
        public DateTime DbSchemaApplied { get; set; }

        public List<EnterpriseFeature> CurrentFeatures { get; set; }

        public string TestBackgroundDownload { get; set; }
        public string FilePath { get; set; }
        public bool IsDownloading { get; set; }
        public IEnumerable<DownloadFile> BackgroundDownloadFilesPendingDownload { get; set; }
        public List<string> BackgroundDownloadFiles { get; set; }

        public string TestDeepLinkText { get; set; }

        /// <summary>
        /// Sends a TestDataRequest with ChangeType None to the backdoor service as JSON, and the
        /// snackbar shows the result the service returns.
        /// </summary>
        public ICommand TestBackdoorServiceCommand => _testBackdoorServiceCommand ?? (_testBackdoorServiceCommand = new DelegateCommand(async () =>
            await DialogService.DisplaySnackbar($"Backdoor request handled: {await BackdoorTestService.HandleBackdoorRequest(JsonConvert.SerializeObject(new TestDataRequest { ChangeType = DataChangeType.None }))}")));

        /// <summary>
        /// Sends the same request with ChangeType RestoreDemoData.
        /// </summary>
        public ICommand RestoreDemoDataCommand => _restoreDemoDataCommand ?? (_restoreDemoDataCommand = new DelegateCommand(async () =>
            await DialogService.DisplaySnackbar($"Demo data restored: {await BackdoorTestService.HandleBackdoorRequest(JsonConvert.SerializeObject(new TestDataRequest { ChangeType = DataChangeType.RestoreDemoData }))}")));

        /// <summary>
        /// Throws from inside the command handler, using the localized crash message.
        /// </summary>
        public ICommand ThrowExceptionCommand => _throwExceptionCommand ?? (_throwExceptionCommand = new DelegateCommand(() => throw new InvalidOperationException(FieldLocalization.CauseIntentionalCrash)));

        /// <summary>
        /// LocalDatabase must also implement IDebugLocalDatabase, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public ICommand RerunMigrationCommand => _rerunMigrationCommand ?? (_rerunMigrationCommand = new DelegateCommand(() =>
        {
            ((IDebugLocalDatabase)LocalDatabase).RerunCurrentMigration();
            // Reloads the schema fields so the page shows the version applied after the rerun.
            LoadSchemaVersion();
        }));

        /// <summary>
        /// Opens the share sheet for the file at Logger.LogFilePath.
        /// </summary>
        public ICommand ExportLogsCommand => _exportLogsCommand ?? (_exportLogsCommand = new DelegateCommand(async () => await ShareFilesService.ShowShareUi(FieldLocalization.ExportLogs, Logger.LogFilePath)));

        public ICommand GoToSyncingEntitiesCommand => _goToSyncingEntitiesCommand ?? (_goToSyncingEntitiesCommand = new DelegateCommand(async () => await TeamNavigationService.PushCurrentlySyncingList()));

        public ICommand ToggleFeatureCommand => _toggleFeatureCommand ?? (_toggleFeatureCommand = new DelegateCommand<EnterpriseFeature>(async feature =>
        {
            // A command run without a feature does nothing.
            if (feature == null)
                return;
            await FeatureService.ToggleFeatureFlag(feature.EnterpriseId, feature.Key);
            // Reloads the enterprise's feature list so the page shows the flag's new state.
            CurrentFeatures = await FeatureService.GetAvailableFeature(feature.EnterpriseId);
        }));

        public ICommand TriggerSnackbarCommand => _triggerSnackbarCommand ?? (_triggerSnackbarCommand = new DelegateCommand(async () => await DialogService.DisplaySnackbar("Test Snackbar")));

        /// <summary>
        /// Clears every value stored through Plugin.Settings.
        /// </summary>
        public ICommand ClearAppSettingsCommand => _clearAppSettingsCommand ?? (_clearAppSettingsCommand = new DelegateCommand(() => CrossSettings.Current.Clear()));

        public ICommand StartBackgroundDownloadCommand => _startBackgroundDownloadCommand ?? (_startBackgroundDownloadCommand = new DelegateCommand(() =>
        {
            // Add runs before start, so the current URL is in the queue when the queue is started.
            AddLinkForDownloadCommand.Execute(null);
            StartDownloadingCommand.Execute(null);
        }));

        /// <summary>
        /// Each run queues the URL again, so repeated taps queue the same URL more than once.
        /// </summary>
        public ICommand AddLinkForDownloadCommand => _addLinkForDownloadCommand ?? (_addLinkForDownloadCommand = new DelegateCommand(() =>
            _filesToDownload.Add(CrossDownloadManager.Current.CreateDownloadFile(TestBackgroundDownload))));

        public ICommand StartDownloadingCommand => _startDownloadingCommand ?? (_startDownloadingCommand = new DelegateCommand(() =>
        {
            // The files go where the app keeps its downloads (BackgroundDownloadService.GetFilePath).
            UrlDownloadService.SetupBackgroundDownload(new DownloadOptions());
            // Every queued file is started, and then the queue is emptied so the next start does
            // not start them again.
            _filesToDownload.ForEach(file => CrossDownloadManager.Current.Start(file));
            _filesToDownload.Clear();
            // Refreshes the pending list and the downloading flag right after starting.
            CheckDownloadsCommand.Execute(null);
        }));

        public ICommand DeleteDownloadedFileCommand => _deleteDownloadedFileCommand ?? (_deleteDownloadedFileCommand = new DelegateCommand(async () =>
        {
            // Deletes the file for the test URL, then refreshes the file list.
            await UrlDownloadService.DeleteDownloadedFile(TestBackgroundDownload);
            GetAllFileNamesCommand.Execute(null);
        }));

        public ICommand CheckDownloadsCommand => _checkDownloadsCommand ?? (_checkDownloadsCommand = new DelegateCommand(async () =>
        {
            BackgroundDownloadFilesPendingDownload = await UrlDownloadService.GetPendingDownloads();
            // The flag reflects only the URL in TestBackgroundDownload.
            IsDownloading = await UrlDownloadService.CheckIfUrlIsDownloading(TestBackgroundDownload);
        }));

        public ICommand GetAllFileNamesCommand => _getAllFileNamesCommand ?? (_getAllFileNamesCommand = new DelegateCommand(() =>
            BackgroundDownloadFiles = Directory.CreateDirectory(BackgroundDownloadService.DirectoryPath).GetFiles().Select(file => file.Name).ToList()));

        /// <summary>
        /// Shows the local path that BackgroundDownloadService gives for the test URL.
        /// </summary>
        public ICommand GetPathForUrlCommand => _getPathForUrlCommand ?? (_getPathForUrlCommand = new DelegateCommand(() => FilePath = BackgroundDownloadService.GetFilePath(TestBackgroundDownload)));

        public ICommand GoDeepLinkCommand => _goDeepLinkCommand ?? (_goDeepLinkCommand = new DelegateCommand(async () =>
        {
            // A URL the deep link service cannot handle is ignored without a message.
            if (DeepLinkService.CanHandleUrl(TestDeepLinkText))
                await DeepLinkService.NavigateToTeamUrl(TestDeepLinkText, PrismNavigationService);
        }));

        public ICommand TriggerSlideUpCommand => _triggerSlideUpCommand ?? (_triggerSlideUpCommand = new DelegateCommand(async () => await TeamNavigationService.PushSlideupTest()));

        /// <summary>
        /// The method is async void, so the caller cannot await the feature load. Its errors are
        /// caught here instead.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            try
            {
                LoadSchemaVersion();
                // Needs AppSettingService.CurrentProject. A null project throws here, and the
                // catch below handles it.
                CurrentFeatures = await FeatureService.GetAvailableFeature(AppSettingService.CurrentProject.EnterpriseId);
            }
            catch (Exception ex)
            {
                // Without a database or a project the page still opens; what could not be read stays empty.
                Logger?.Log($"[DebugPageViewModel.Initialize] {ex.Message}");
            }
        }

        private void LoadSchemaVersion()
        {
            // With no applied version, the fields fall back to a null description, version 0 and
            // default(DateTime).
            SchemaVersion schemaVersion = LocalDatabase.GetAppliedSchemaVersion();
            DbSchemaDescription = schemaVersion?.Description;
            DbSchemaVersion = schemaVersion?.Version ?? 0;
            DbSchemaApplied = schemaVersion?.AppliedOn ?? default(DateTime);
        }
    }
}
