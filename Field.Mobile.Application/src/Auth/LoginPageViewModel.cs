/*
 * View model for the login page, which runs the sign-in through the authentication service, using
 * the view's web view as the browser. The constructor reads the portal and redirect URLs from the
 * current data center, wires the commands and subscribes to connectivity changes. OnNavigatedTo,
 * the reload command and each connectivity change start or retry a login. The web view's loaded
 * command, the reload command and connectivity changes check the login connection and move three
 * bound flags (loading, error label, web view) into a loading, ready or error state. Every flag
 * change is posted to the main thread, and the connectivity subscription is dropped on navigating
 * away.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

using IdentityModel.OidcClient.Browser;
using Xamarin.Essentials;
using Xamarin.Forms;
using Prism.AppModel;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;

using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Strings;
using DralaRix.Telemetry;
using Field.Mobile.Common.Helpers;

namespace Field.Mobile.Application.Auth
{
    /// <summary>
    /// Initial page that is presented. Displays a login WebView
    /// </summary>
    public class LoginPageViewModel : BindableBase, IInitialize, INavigatedAware
    {    
        #region Public Events
        //
        // Summary:
        //     Event to raise when the View has been loaded
        public event EventHandler<WebNavigatedEventArgs> OnLoaded;
        #endregion
        
        /// <summary>
        /// Copied into ReloadDelayMilliseconds by the constructor, so a reload waits 350 ms before
        /// checking the connection.
        /// </summary>
        private const int DefaultReloadDelayMilliseconds = 350;
        
        #region Public Variables

        private bool _isLoginWebViewVisible;
        /// <summary>
        /// Set together with IsLoading and IsLoginErrorLabelVisible by the state methods below.
        /// Like the other setters here, it raises PropertyChanged only when the value actually
        /// changes.
        /// </summary>
        public bool IsLoginWebViewVisible
        {
            get { return _isLoginWebViewVisible; }
            set
            {
                if (_isLoginWebViewVisible == value)
                    return;
                _isLoginWebViewVisible = value;
                OnPropertyChanged(nameof(IsLoginWebViewVisible));
            }
        }
        
        private bool _isLoginErrorLabelVisible;
        public bool IsLoginErrorLabelVisible
        {
            get => _isLoginErrorLabelVisible;
            set
            {
                if (_isLoginErrorLabelVisible == value)
                    return;
                _isLoginErrorLabelVisible = value;
                OnPropertyChanged(nameof(IsLoginErrorLabelVisible));
            }
        }
        
        /// <summary>
        /// Written only by SetViewErrorState. The ordinal comparison means a change in letter case
        /// alone still notifies.
        /// </summary>
        private string _loginErrorText;
        public string LoginErrorText
        {
            get => _loginErrorText;
            set
            {
                if (string.Equals(_loginErrorText, value, StringComparison.Ordinal))
                    return;
                _loginErrorText = value;
                OnPropertyChanged(nameof(LoginErrorText));
            }
        }
        
        /// <summary>
        /// Starts true, so the page shows its loading state before any state method has run.
        /// </summary>
        private bool _isLoading = true;
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value)
                    return;
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// Filled once from the current data center in the constructor.
        /// </summary>
        private string _portalUrl;
        public string PortalUrl
        {
            get => _portalUrl;
            set
            {
                if (string.Equals(_portalUrl, value, StringComparison.Ordinal))
                    return;
                _portalUrl = value;
                OnPropertyChanged(nameof(PortalUrl));
            }
        }

        private string _redirectUrl;
        public string RedirectUrl
        {
            get => _redirectUrl;
            set
            {
                if (string.Equals(_redirectUrl, value, StringComparison.Ordinal))
                    return;
                _redirectUrl = value;
                OnPropertyChanged(nameof(RedirectUrl));
            }
        }

        /// <summary>
        /// Set from the current data center's name in Initialize rather than in the constructor.
        /// </summary>
        private string _region;

        public string Region
        {
            get => _region;
            set
            {
                if (string.Equals(_region, value, StringComparison.Ordinal))
                    return;
                _region = value;
                OnPropertyChanged(nameof(Region));
            }
        }

        /// <summary>
        /// Must be set before OnNavigatedTo or a connectivity change runs. Both cast its WebView to
        /// IBrowser and hand it to the authentication service.
        /// </summary>
        private ILoginPageView _view;
        public ILoginPageView View
        {
            get => _view;
            set
            {
                if (Equals(_view, value))
                    return;
                _view = value;
                OnPropertyChanged(nameof(View));
            }
        }

        private ICommand _backCommand;
        public ICommand BackCommand
        {
            get => _backCommand;
            set
            {
                if (Equals(_backCommand, value))
                    return;
                _backCommand = value;
                OnPropertyChanged(nameof(BackCommand));
            }
        }

        private ICommand _webViewLoadedCommand;
        public ICommand WebViewLoadedCommand
        {
            get => _webViewLoadedCommand;
            set
            {
                if (Equals(_webViewLoadedCommand, value))
                    return;
                _webViewLoadedCommand = value;
                OnPropertyChanged(nameof(WebViewLoadedCommand));
            }
        }

        private ICommand _reloadCommand;
        public ICommand ReloadCommand
        {
            get => _reloadCommand;
            set
            {
                if (Equals(_reloadCommand, value))
                    return;
                _reloadCommand = value;
                OnPropertyChanged(nameof(ReloadCommand));
            }
        }
        
        /// <summary>
        /// A value of zero or below skips the wait in DelayBeforeReload.
        /// </summary>
        private int _reloadDelayMilliseconds;
        public int ReloadDelayMilliseconds
        {
            get => _reloadDelayMilliseconds;
            set
            {
                if (_reloadDelayMilliseconds == value)
                    return;
                _reloadDelayMilliseconds = value;
                OnPropertyChanged(nameof(ReloadDelayMilliseconds));
            }
        }
        #endregion Public Variables

        #region Connection specific string constants
        /// <summary>
        /// Text shown by every offline branch: reload, connectivity change and web view loaded.
        /// </summary>
        private readonly string _noInternetText = FieldLocalization.NotConnectedErrorText;
        #endregion

        #region Private Services
        private readonly ILogger _logger;
        private readonly IAuthenticationService _authenticationService;
        private readonly IConnectionService _teamConnectionService;
        private readonly ITeamNavigationService _teamNavigationService;
        private readonly IRuntimePlatformService _runtimePlatformService;
        #endregion Private Services
        
        #region COnstructor
        /// <summary>
        /// The Prism navigation service is handed to the team navigation service before anything
        /// else, so BackCommand's reset can use it.
        /// </summary>
        public LoginPageViewModel(
                                    INavigationService navigationService,
                                    ITeamNavigationService teamNavigationService, 
                                    IConnectionService teamConnectionService,
                                    ILogger logger,
                                    IAuthenticationService authenticationService,
                                    IRuntimePlatformService runtimePlatformService)
        {           
            _teamNavigationService = teamNavigationService;
            _teamNavigationService.PrismNavigationService = navigationService;
            _teamConnectionService = teamConnectionService;
            _logger = logger;
            _authenticationService = authenticationService;
            _runtimePlatformService = runtimePlatformService;

            // Both URLs come from CurrentDataCenter, so that object must already be available when
            // the view model is built.
            PortalUrl = _teamConnectionService.CurrentDataCenter.PortalUri;
            RedirectUrl = _teamConnectionService.CurrentDataCenter.RedirectUriValue;

            WebViewLoadedCommand = new Command(WebViewLoadedCommandImplementations);
            ReloadCommand = new Command(ReloadWeb);
            ReloadDelayMilliseconds = DefaultReloadDelayMilliseconds;
            
            BackCommand = new Command(GotoIntroScreenCommandAction);

            // This subscription stays active until OnNavigatedFrom removes it.
            teamConnectionService.OnConnectivityChanged += OnConnectivityChanged;
        }

        /// <summary>
        /// Shows the loading state, waits, then checks the connection. When online, it restarts
        /// login through OnNavigatedTo(null), whose parameters go unused. That path only reports
        /// failure; the ready state comes from WebViewLoadedCommand or a connectivity change.
        /// </summary>
        private async void ReloadWeb(object obj)
        {
            SetLoadingState();
            await DelayBeforeReload();
            
            var cts = new CancellationTokenSource();
            var isOnline = _teamConnectionService.CheckConnectionForLogin(cts.Token);
            if (isOnline)
            {
                OnNavigatedTo(null);
            }
            else
            {
                SetViewErrorState(_noInternetText);
            }
        }

        /// <summary>
        /// With the default 350 this returns a 350 ms delay. With 0 or a negative value it
        /// completes at once.
        /// </summary>
        private Task DelayBeforeReload()
        {
            if (ReloadDelayMilliseconds > 0)
            {
                return Task.Delay(ReloadDelayMilliseconds);
            }
            else
            {
                return Task.CompletedTask;
            }
        }

        #endregion Constructor    
    
        /// <summary>
        /// Records a page-view telemetry event built from the page type and the navigation
        /// parameters, then shows the current region.
        /// </summary>
        public void Initialize(INavigationParameters parameters)
        {
            var properties = TelemetryPropertyLogBuilder.BuildNavigationLog(GetType(), parameters);
            Telemetry.TrackPageView(nameof(LoginPageViewModel), properties);
            Region = _teamConnectionService.CurrentDataCenter.Name;
        }

        /// <summary>
        /// After this, connectivity changes no longer retry login for this instance.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
            // remove event bindings.
            _teamConnectionService.OnConnectivityChanged -= OnConnectivityChanged;
        }

        /// <summary>
        /// Being async void, any exception from the login or the cast cannot be awaited or caught
        /// by the caller, including ReloadWeb.
        /// </summary>
        public async void OnNavigatedTo(INavigationParameters parameters)
        {            
            // View must be set before navigation reaches this page, and its WebView must implement
            // IBrowser or the cast throws. A failed result shows the error state; its text is
            // logged and kept in LoginErrorText.
            var result = await _authenticationService.TryLoginAsync((IBrowser)View.WebView);
            if (!result.Success)
            {
              SetViewErrorState(result.Error);
            }
        }

        // also if we have new connectivity always retry
        private async void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Runs on each connectivity change. The login connection is rechecked rather than
            // trusting the event arguments.
            var cts = new CancellationTokenSource();
            var isOnline = _teamConnectionService.CheckConnectionForLogin(cts.Token);
            if (!isOnline)
            {
                SetViewErrorState(_noInternetText);
            }
            else
            {
                // Same flags as SetLoadingState: both the error label and the web view are hidden
                // while the new attempt runs.
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsLoading = true;
                    IsLoginErrorLabelVisible = false;
                    IsLoginWebViewVisible = false;
                });
                
                // A new login attempt replaces the web view's pending result. Success shows the
                // ready state; a failure shows the error state.
                var result = await _authenticationService.TryLoginAsync((IBrowser)View.WebView);
                if (result.Success)
                {
                    SetViewReadyState();
                }
                else
                {
                    SetViewErrorState(result.Error);
                }
            }
        }

        /// <summary>
        /// Posts to the main thread, so the flags change after this method returns, not during it.
        /// </summary>
        private void SetLoadingState()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsLoading = true;
                IsLoginErrorLabelVisible = false;
                IsLoginWebViewVisible = false;
            });
        }

        /// <summary>
        /// Hides the error label and shows the web view once loading ends.
        /// </summary>
        private void SetViewReadyState()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsLoading = false;
                IsLoginErrorLabelVisible = false;
                IsLoginWebViewVisible = true;
            });
        }

        /// <summary>
        /// Logging and the connectivity dump run on the calling thread before the UI update is
        /// posted. The text is assigned before the label is made visible, so the label never shows
        /// stale text.
        /// </summary>
        private void SetViewErrorState(string errorText)
        {
            _logger.Log($"An error occurred in login: {errorText}");
            _teamConnectionService.LogConnectivityInfo();
            
            Device.BeginInvokeOnMainThread(() =>
            {
                LoginErrorText = errorText;
                IsLoading = false;
                IsLoginErrorLabelVisible = true;
                IsLoginWebViewVisible = false;
            });
        }

        /// <summary>
        /// Executed through WebViewLoadedCommand. When the login connection is reachable the web
        /// view is shown; otherwise the offline error replaces it. No cancellation is possible here
        /// because CancellationToken.None is passed.
        /// </summary>
        private async void WebViewLoadedCommandImplementations()
        {
            var isOnline = _teamConnectionService.CheckConnectionForLogin(CancellationToken.None);
            if (isOnline)
            {
                SetViewReadyState();
            }
            else
            {
                SetViewErrorState(_noInternetText);
            }
        }

        /// <summary>
        /// Bound as BackCommand. It resets navigation to the intro screen through the team
        /// navigation service.
        /// </summary>
        private async void GotoIntroScreenCommandAction()
        {
            await _teamNavigationService.ResetToIntroScreen();
        }
    }
}
