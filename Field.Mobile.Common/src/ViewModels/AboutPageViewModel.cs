/*
 * Backs the About page. Initialize loads the app version, whether impersonation is allowed and the
 * backend version one after another, all on a single cancellation source that Destroy cancels.
 * Each command is created on first read and starts a navigation, the share sheet or a browser. A
 * tap counter on the version number toggles AppSettingService.DebugMode on every fifth tap. It
 * opens the debug page only when that toggle turns debug mode on.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Services.Interfaces;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// The About page (from the menu): the app's and the server's versions and the data center,
    /// with the licences, the privacy policy, the log export, the items still syncing and, for
    /// users who may, impersonation. Tapping the version five times turns debug mode on or off;
    /// turned on, the debug page opens.
    /// </summary>
    public class AboutPageViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        /// <summary>
        /// Taps one to four only count; the fifth toggles debug mode.
        /// </summary>
        private const int DebugModeTapCount = 5;

        /// <summary>
        /// One source for the whole page lifetime, so Destroy can stop any read that Initialize
        /// still has running.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        private readonly IVersionService _versionService;
        private readonly IConnectionService _connectionService;
        /// <summary>
        /// Taps since the last toggle; reset to zero when the count reaches DebugModeTapCount.
        /// </summary>
        private int _versionTaps;

        private ICommand _exportLogsCommand;
        private ICommand _goToImpersonateUserCommand;
        private ICommand _goToSyncingEntitiesCommand;
        private ICommand _openPrivacyPolicyCommand;
        private ICommand _openThirdPartyLicensesCommand;
        private ICommand _versionNumberTapCommand;

        public AboutPageViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel, IVersionService versionService, IConnectionService connectionService, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _versionService = versionService;
            _connectionService = connectionService;
        }

        /// <summary>
        /// Property-injected, so these are null in the constructor and are only read from
        /// Initialize onwards.
        /// </summary>
        [Dependency]
        public IRestService RestService { get; set; }

        [Dependency]
        public ISystemSyncRepository SystemSyncRepository { get; set; }

        [Dependency]
        public IShareFilesService ShareFilesService { get; set; }

        /// <summary>
        /// Absent where no impersonation service is registered; then no one may impersonate.
        /// </summary>
        [OptionalDependency]
        public IUserImpersonationService ImpersonationService { get; set; }

        private string _appVersion;
        public string AppVersion { get => _appVersion; set => SetProperty(ref _appVersion, value); }

        private string _backendVersion;
        public string BackendVersion { get => _backendVersion; set => SetProperty(ref _backendVersion, value); }

        /// <summary>
        /// Computed on each read, not stored; null when there is no connection service or current
        /// data center.
        /// </summary>
        public string DataCenter => _connectionService?.CurrentDataCenter?.Name;

        private bool _canImpersonate;
        public bool CanImpersonate { get => _canImpersonate; set => SetProperty(ref _canImpersonate, value); }

        public bool NavigationBorderBarVisibility => true;

        /// <summary>
        /// ??= builds each command on its first read and returns that same instance afterwards.
        /// </summary>
        public ICommand ExportLogsCommand => _exportLogsCommand ??= new Command(async () => await ShareFilesService.ShowShareUi(FieldLocalization.ExportLogs, Logger.LogFilePath));
        public ICommand GoToImpersonateUserCommand => _goToImpersonateUserCommand ??= new Command(async () => await TeamNavigationService.PushImpersonateUserPage());
        public ICommand GoToSyncingEntitiesCommand => _goToSyncingEntitiesCommand ??= new Command(async () => await TeamNavigationService.PushCurrentlySyncingList());
        /// <summary>
        /// Opens the current data center's PortalUri with the system launcher.
        /// </summary>
        public ICommand OpenPrivacyPolicyCommand => _openPrivacyPolicyCommand ??= new Command(async () => await Launcher.TryOpenAsync(new Uri(_connectionService.CurrentDataCenter.PortalUri)));
        public ICommand OpenThirdPartyLicensesCommand => _openThirdPartyLicensesCommand ??= new Command(async () => await TeamNavigationService.PushThirdPartyLicensesPage());
        public ICommand VersionNumberTapCommand => _versionNumberTapCommand ??= new Command(OnVersionNumberTapped);

        /// <summary>
        /// async void: Prism does not await it, so the versions fill in after the page shows, and
        /// an exception would reach no caller unless caught here.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            try
            {
                // The three reads run in sequence in one try, so a failure stops the later ones.
                // Example: if this throws, CanImpersonate stays false and BackendVersion stays
                // null.
                AppVersion = await _versionService.GetCurrentAppVersion();
                // && short-circuits, so with no impersonation service no request is sent and
                // CanImpersonate stays false.
                CanImpersonate = ImpersonationService != null && await ImpersonationService.GetCanImpersonateUser(_cts.Token);
                // ?. leaves BackendVersion null when no version object comes back.
                BackendVersion = (await _versionService.GetBackendVersion(_cts.Token, RestService, Logger, SystemSyncRepository))?.Version;
            }
            catch (Exception ex)
            {
                // Offline or signed out the page still opens; what could not be read stays empty.
                Logger?.Log($"[AboutPageViewModel.Initialize] {ex.Message}");
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            // base.Destroy first drops the event subscriptions, then any read still in flight is
            // cancelled.
            _cts.Cancel();
        }

        private async void OnVersionNumberTapped()
        {
            // Pre-increment: the fifth tap makes the count 5, which passes the check; earlier taps
            // return here.
            if (++_versionTaps < DebugModeTapCount)
                return;

            // Reset before toggling, so the next five taps start a new count.
            _versionTaps = 0;
            // Each completed series of five taps flips the setting, so ten taps switch debug mode
            // on and then off again.
            AppSettingService.DebugMode = !AppSettingService.DebugMode;
            // Only turning debug mode on navigates; turning it off leaves the user on this page.
            if (AppSettingService.DebugMode)
                await TeamNavigationService.PushDebugPage();
        }
    }
}
