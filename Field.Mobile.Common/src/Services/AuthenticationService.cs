/*
 * Holds the signed-in user's OIDC token in app settings and hands out bearer strings, refreshing
 * them when expiry is near. TryLoginAsync stores a new token, user id and name, and sets
 * RefreshWithinSecondsThreshold from the token's lifetime. GetOrRefreshBearerToken returns the
 * stored bearer, or goes through TryRefreshToken once WillTryToRefreshToken is true.
 * TryRefreshToken lets one refresh run at a time through a static semaphore. On success it
 * replaces the stored token; on failure it clears the session and raises LoginRequiredEvent.
 * LogoutUser wipes the stored session fields and cookies.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Strings;
using Prism.Events;
using Unity;

namespace Field.Mobile.Common.Services
{
    public class AuthenticationService : IAuthenticationService
    {
        private readonly IConnectionService _connectionService;
        private readonly ICookieCutter _cookieCutter;
        /// <summary>
        /// Static, so there is one refresh at a time across every instance of the service;
        /// SemaphoreSlim(1, 1) admits a single holder.
        /// </summary>
        private static readonly SemaphoreSlim RefreshTokenLock = new SemaphoreSlim(1, 1);
        public const int DefaultTokenRefreshThreshold = 30;

        [Dependency]
        public ILogger Logger { get; set; }

        [Dependency]
        public IAppSettingService AppSettingsService { get; set; }

        [Dependency]
        public IOidcService OidcService { get; set; }

        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        public bool HasToken => AppSettingsService.AuthenticationToken != null;

        /// <summary>
        /// Stays 0 until a login or refresh sets it, and a failed refresh puts it back to 0; with
        /// 0, WillTryToRefreshToken is true only once the expiry has been reached.
        /// </summary>
        public int RefreshWithinSecondsThreshold { get; private set; }

        /// <summary>
        /// True when the seconds left until AccessTokenExpiration are at or below the threshold,
        /// including when already expired. Example: with threshold 30, an expiry 25 s away gives
        /// true and one 45 s away gives false.
        /// </summary>
        public bool WillTryToRefreshToken => AppSettingsService.AuthenticationToken != null && (AppSettingsService.AuthenticationToken.AccessTokenExpiration - TimeProvider.Current.Now).TotalSeconds <= this.RefreshWithinSecondsThreshold;

        public AuthenticationService(IConnectionService connectionService, ICookieCutter cookieCutter)
        {
            _connectionService = connectionService;
            _cookieCutter = cookieCutter;
        }

        public async Task<string> GetOrRefreshBearerToken()
        {
            if (AppSettingsService.AuthenticationToken == null)
            {
                // No stored token means there is nothing to refresh, so callers get an empty
                // string.
                return string.Empty;
            }

            // When a refresh is due, whatever TryRefreshToken returns is handed back, even an
            // empty string after going offline or failing, rather than the older stored bearer.
            var bearerToken = WillTryToRefreshToken ?
                await TryRefreshToken().ConfigureAwait(false) : AppSettingsService.AuthenticationToken.BearerToken;

            return bearerToken;
        }

        public async Task<string> TryRefreshToken()
        {
            var cts = new CancellationTokenSource();
            // When offline, bearerToken stays empty and the lock and every settings change are
            // skipped.
            var isOnline = _connectionService.CheckConnectionForLogin(cts.Token);
            var bearerToken = string.Empty;

            if (isOnline)
            {
                // Waits synchronously; the finally block releases it on every path, including the
                // early return below.
                RefreshTokenLock.Wait();
                try
                {
                    // Check if another thread was able to refresh while we were waiting.
                    if (!WillTryToRefreshToken && AppSettingsService.AuthenticationToken != null)
                    {
                        bearerToken = AppSettingsService.AuthenticationToken.BearerToken;
                        return bearerToken;
                    }

                    Logger.Log("Refresh flow started...");

                    // Any exception from here on is logged and swallowed, which leaves the stored
                    // token untouched and returns the empty string.
                    var result = await OidcService.RefreshToken(_connectionService.CurrentDataCenter, AppSettingsService.AuthenticationToken).ConfigureAwait(false);

                    if (result.Success)
                    {
                        AppSettingsService.AuthenticationToken = result.AuthenticationToken;
                        bearerToken = result.AuthenticationToken.BearerToken;
                        // The threshold is recomputed from the new expiry, so a longer-lived token
                        // gets the wider 120 s window.
                        SetRefreshTokenThreshold(result.AuthenticationToken.AccessTokenExpiration);
                    }
                    else
                    {
                        // The event is published before the token, user id and name are cleared.
                        // Resetting the threshold to 0 matches its initial state.
                        EventAggregator.GetEvent<LoginRequiredEvent>().Publish();
                        AppSettingsService.AuthenticationToken = null;
                        AppSettingsService.CurrentUserGlobalUserId = Guid.Empty;
                        AppSettingsService.CurrentUserName = null;
                        RefreshWithinSecondsThreshold = 0;
                    }

                    Logger.Log(result.Success
                        ? $"Token refresh successful new expiration {result.AuthenticationToken.AccessTokenExpiration}"
                        : $"Token refresh failed '{result.Error}'");

                    // After a failure this logs Guid.Empty, because the id was just reset.
                    Logger.Log($"User Id: {AppSettingsService.CurrentUserGlobalUserId}");
                }
                catch(Exception e)
                {
                    Logger.Log($"Refresh Token Exception: {e.Message}");
                }
                finally
                {
                    RefreshTokenLock.Release();
                }
            }
            // Empty unless this call refreshed successfully or another caller had already
            // refreshed.
            return bearerToken;
        }

        public async Task<AuthResult> TryLoginAsync(IdentityModel.OidcClient.Browser.IBrowser loginWebView)
        {
            Logger.Log("Login flow started...");
            var cts = new CancellationTokenSource();
            var isOnline = _connectionService.CheckConnectionForLogin(cts.Token);
            AuthResult result;
            if (!isOnline)
            {
                // No network call is made offline; the result carries the localized not-connected
                // text as its error.
                result = new AuthResult(FieldLocalization.NotConnectedErrorText);
            }
            else
            {
                try
                {
                    result = await OidcService.LoginAsync(_connectionService.CurrentDataCenter, loginWebView);

                    // A failed result is returned unchanged and leaves the stored settings as they
                    // were.
                    if (result.Success)
                    {
                        AppSettingsService.AuthenticationToken = result.AuthenticationToken;
                        AppSettingsService.CurrentUserGlobalUserId = result.LoginId;
                        AppSettingsService.CurrentUserName = result.UserName;
                        // The threshold is set before AuthenticationSucceededEvent is published,
                        // so subscribers see the token with its refresh window already in place.
                        SetRefreshTokenThreshold(AppSettingsService.AuthenticationToken.AccessTokenExpiration);
                        EventAggregator.GetEvent<AuthenticationSucceededEvent>().Publish();
                        Logger.Log($"Token expires at {result.AuthenticationToken.AccessTokenExpiration}");
                    }
                }
                catch (Exception e)
                {
                    // Exceptions become a failed AuthResult instead of reaching the caller.
                    result = new AuthResult($"Unknown Error Occurred {e.Message}");
                }
            }

            return result;
        }

        private void SetRefreshTokenThreshold(DateTime expirationDateTime)
        {
            // Rounds the remaining lifetime up to whole seconds. Tokens lasting at least 1200 s
            // get a 120 s refresh window and shorter ones get 30. Example: an expiry 3600 s away
            // gives 120, and one 900 s away gives 30.
            var exp = Math.Ceiling((expirationDateTime - TimeProvider.Current.Now).TotalSeconds);
            bool multifactorSeconds = exp >= 1200;
            this.RefreshWithinSecondsThreshold = multifactorSeconds ? 120 : DefaultTokenRefreshThreshold;
        }

        public void LogoutUser()
        {
            // Impersonation state and cookies are cleared as well. RefreshWithinSecondsThreshold
            // is left alone, but with the token null both HasToken and WillTryToRefreshToken are
            // false.
            AppSettingsService.AuthenticationToken = null;
            AppSettingsService.CurrentUserGlobalUserId = Guid.Empty;
            AppSettingsService.CurrentUserName = null;
            AppSettingsService.IsImpersonating = false;
            AppSettingsService.CurrentImpersonator = Guid.Empty;
            _cookieCutter.ClearCookies();
        }
    }
}
