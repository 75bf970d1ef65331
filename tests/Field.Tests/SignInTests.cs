using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using IdentityModel.OidcClient.Browser;
using Microsoft.AspNetCore.Builder;
using Moq;
using Prism.Events;
using Unity;
using Xunit;
using TimeProvider = Field.Mobile.Common.Helpers.TimeProvider;

namespace Field.Tests
{
    /// <summary>
    /// Signing in and refreshing through the app's AuthenticationService and OidcService, built by
    /// a container as App.RegisterTypes registers them, against the sign-in stand-in
    /// (stubs/FieldServer) started on a free port of 127.0.0.1.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class SignInTests : IAsyncLifetime
    {
        private WebApplication _server;
        private IAuthenticationService _authentication;
        private IAppSettingService _settings;
        private int _loginRequired;

        public async Task InitializeAsync()
        {
            // The settings file goes to a folder of the test's own, and the machine counts as
            // online whatever its network.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("FIELD_DATA_DIR")))
                Environment.SetEnvironmentVariable("FIELD_DATA_DIR", Path.Combine(Path.GetTempPath(), "field-tests-" + Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable("FIELD_NETWORK_ACCESS", "Internet");

            _server = FieldServer.Program.Build(new[] { "--urls", "http://127.0.0.1:0" });
            await _server.StartAsync();
            Environment.SetEnvironmentVariable("FIELD_SERVER_URL", _server.Urls.Single() + "/");

            var container = new UnityContainer();
            container.RegisterInstance(new Mock<ILogger>().Object);
            container.RegisterInstance(new Mock<ICookieCutter>().Object);
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterSingleton<IAppSettingService, AppSettingService>();
            container.RegisterSingleton<IConnectionService, ConnectionService>();
            container.RegisterSingleton<IOidcService, OidcService>();
            container.RegisterSingleton<IAuthenticationService, AuthenticationService>();
            container.Resolve<IEventAggregator>().GetEvent<LoginRequiredEvent>().Subscribe(() => _loginRequired++);
            _authentication = container.Resolve<IAuthenticationService>();
            _settings = container.Resolve<IAppSettingService>();

            // As the environment page and Sign-In choose it.
            var connection = container.Resolve<IConnectionService>();
            connection.CurrentDataCenter = connection.GetAvailableDataCenters().Single(d => d.Name == "Mobile localhost/Team develop");
            _authentication.LogoutUser();
        }

        public async Task DisposeAsync()
        {
            Environment.SetEnvironmentVariable("FIELD_SERVER_URL", null);
            await _server.DisposeAsync();
        }

        [Fact]
        public async Task SignInStoresTheTokenAndTheUserFromItsClaimsAndRefreshesIt()
        {
            var result = await _authentication.TryLoginAsync(new RedirectStopper(_settings.CurrentDataCenter.RedirectUriValue));

            Assert.True(result.Success, result.Error);
            Assert.Equal(Guid.Parse("6f1c2a9e-3b7d-4c55-9a0e-2d8f41b7c001"), _settings.CurrentUserGlobalUserId);
            Assert.Equal("field.user@example.com", _settings.CurrentUserName);
            var token = _settings.AuthenticationToken;
            Assert.False(string.IsNullOrEmpty(token.BearerToken));
            Assert.True(token.AccessTokenExpiration > TimeProvider.Current.Now.AddMinutes(50));

            // Within the threshold of expiry, the next REST call's bearer token is a refreshed one.
            token.AccessTokenExpiration = TimeProvider.Current.Now;
            var refreshed = await _authentication.GetOrRefreshBearerToken();

            Assert.False(string.IsNullOrEmpty(refreshed));
            Assert.NotEqual(token.BearerToken, refreshed);
            Assert.NotEqual(token.RefreshToken, _settings.AuthenticationToken.RefreshToken);
            Assert.Equal("field.user@example.com", _settings.CurrentUserName);
            Assert.Equal(0, _loginRequired);
        }

        [Fact]
        public async Task ARefreshTheServerRefusesAsksForLoginAndClearsTheSession()
        {
            _settings.AuthenticationToken = new AuthenticationToken { BearerToken = "old", RefreshToken = "never-issued", AccessTokenExpiration = TimeProvider.Current.Now.AddSeconds(-1) };
            _settings.CurrentUserName = "field.user@example.com";

            var bearer = await _authentication.GetOrRefreshBearerToken();

            Assert.Equal(string.Empty, bearer);
            Assert.Equal(1, _loginRequired);
            Assert.Null(_settings.AuthenticationToken);
            Assert.Equal(string.Empty, _settings.CurrentUserName);
        }

        /// <summary>
        /// Does what LoginWebView does in the host's web view: loads the start URL, follows each
        /// redirect, and ends with the first URL that contains the redirect URL, without loading it.
        /// </summary>
        private class RedirectStopper : IBrowser
        {
            private readonly string _redirectUrl;

            public RedirectStopper(string redirectUrl)
            {
                _redirectUrl = redirectUrl;
            }

            public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
            {
                using (var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
                {
                    var url = options.StartUrl;
                    while (!url.Contains(_redirectUrl))
                    {
                        using (var response = await http.GetAsync(url, cancellationToken))
                        {
                            if (response.Headers.Location == null)
                                return new BrowserResult { ResultType = BrowserResultType.UnknownError, Error = $"{(int)response.StatusCode} at {url}" };
                            url = new Uri(new Uri(url), response.Headers.Location).ToString();
                        }
                    }

                    return new BrowserResult { ResultType = BrowserResultType.Success, Response = url };
                }
            }
        }
    }

    /// <summary>
    /// Impersonation live, through the App's screens and its impersonation service, against the
    /// stand-in: About offers it to the signed-in user, an unknown user name is refused, a chosen
    /// contact's session replaces the user's and the API then answers as that contact; signing out
    /// ends it.
    /// </summary>
    [Collection(nameof(HostPlatformCollection))]
    public class ImpersonationLiveTests : IClassFixture<LiveApp>
    {
        private readonly LiveApp _app;

        public ImpersonationLiveTests(LiveApp app) => _app = app;

        [Fact]
        public void AChosenContactsSessionStartsAndAnUnknownUserNameIsRefused()
        {
            _app.Phone.Run("tap HamburgerMenu_Button");
            Assert.Contains("Impersonate User", _app.Phone.Run("tap About"));
            var service = _app.Resolve<IUserImpersonationService>();
            var settings = _app.Resolve<IAppSettingService>();

            Assert.False(_app.Run(() => service.ImpersonateUser(new Field.Models.Contact { GlobalUserId = Guid.NewGuid(), UserName = "nobody@example.com" }, CancellationToken.None)));
            Assert.Equal("field.user@example.com", settings.CurrentUserName);
            Assert.False(settings.IsImpersonating);

            var enterprise = Assert.Single(_app.Run(() => service.GetAllEnterprises(CancellationToken.None)));
            var ana = _app.Run(() => service.GetContactsForEnterprise(enterprise.Id, CancellationToken.None)).Single(x => x.UserName == "ana.architect@example.com");
            Assert.True(_app.Run(() => service.ImpersonateUser(ana, CancellationToken.None)));
            Assert.Equal(ana.GlobalUserId, settings.CurrentUserGlobalUserId);
            Assert.Equal(Guid.Parse("6f1c2a9e-3b7d-4c55-9a0e-2d8f41b7c001"), settings.CurrentImpersonator);
            // Ana may not impersonate: the API answers as her, and her session stays.
            Assert.False(_app.Run(() => service.GetCanImpersonateUser(CancellationToken.None)));
            Assert.True(settings.IsImpersonating);

            _app.Run(() => _app.Resolve<IHandleAppLifecycle>().OnLogout());
            Assert.False(settings.IsImpersonating);
        }
    }
}
