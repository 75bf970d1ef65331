/*
 * Answers connectivity questions for the app, builds portal links and supplies the list of data
 * centers. Network state is read fresh from Xamarin.Essentials' Connectivity on every call. Demo
 * mode, offline simulation and the current data center come from the injected app settings
 * service, so each check reflects the settings at call time. IsConnected is the shared base:
 * CheckConnection and IsOnline add the settings flags on top of it. Both URI builders read
 * CurrentDataCenter.PortalUri, so a data center must be set before any link is built.
 * GetAvailableDataCenters builds a new list on each call, and an environment variable can redirect
 * the hosts of its one local entry.
 */
using Newtonsoft.Json;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Essentials;
using DralaRix.Telemetry;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.DTOs.Enums;

namespace Field.Mobile.Common.Services
{
    public sealed class ConnectionService : IConnectionService
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Source of the demo-mode flag, the offline-simulation flag and the current data center.
        /// It is read on every call rather than cached, so a changed setting takes effect on the
        /// next check.
        /// </summary>
        private readonly IAppSettingService _appSetting;

        /// <summary>
        /// Forwards subscriptions straight to the static Connectivity.ConnectivityChanged event, so
        /// the handlers are held by that static event, not by this instance. A subscriber must
        /// remove its handler to be released. These notifications carry the raw platform change,
        /// with no demo-mode or offline-simulation filtering.
        /// </summary>
        public event EventHandler<ConnectivityChangedEventArgs> OnConnectivityChanged
        {
            add { Connectivity.ConnectivityChanged += value; }
            remove { Connectivity.ConnectivityChanged -= value; }
        }

        public ConnectionService(IAppSettingService appSetting, ILogger logger)
        {
            _logger = logger;
            _appSetting = appSetting;
        }

        /// <summary>
        /// Used for sign-in. Unlike CheckConnection, it ignores demo mode and offline simulation
        /// and reports only the live network access level. It logs the outcome whether it is true
        /// or false.
        /// </summary>
        public bool CheckConnectionForLogin(CancellationToken ct)
        {
            var connectionSuccessful = IsConnected ? "successful" : "unsuccesful";
            _logger.Log($"Pinging the Team Authorization URI was {connectionSuccessful}");
            return IsConnected;
        }

        /// <summary>
        /// Gate for portal traffic. Demo mode returns false with no log, offline simulation returns
        /// false with a tagged log, and otherwise live network access decides, with a log only on
        /// failure. Demo mode is checked first, so when both flags are set nothing is logged.
        /// </summary>
        public bool CheckConnection(CancellationToken ct)
        {
            if (_appSetting.AppInDemoMode)
            {
                return false;
            }

            if (_appSetting.AppSimulatingOffline)
            {
                _logger.Log("[Offline Simulation] - Pinging the Team Portal URI was unsuccesful");
                return false;
            }

            if (!IsConnected)
            { 
                _logger.Log("Pinging the Team Portal URI was unsuccesful");
            }

            return IsConnected;
        }

        /// <summary>
        /// The portal text is joined directly to "vo/", so PortalUri's string form needs a trailing
        /// slash for "vo" to be a separate path segment. Example: enterprise 5, area "rfis",
        /// project 7, item 42, business unit 9 gives &lt;portal&gt;vo/pc/5/rfis/7/42;buid=9.
        /// </summary>
        public Uri GetPortalUriForItemDetail(int enterpriseId, long businessUnitId, int projectId, long itemId, string area)
        {
            var portalroute = CurrentDataCenter.PortalUri;
            var uri = new Uri($"{portalroute}vo/pc/{enterpriseId}/{area}/{projectId}/{itemId};buid={businessUnitId}");
            return uri;
        }

		/// <summary>
		/// Produces the same link shape as GetPortalUriForItemDetail, but the area segment comes
		/// from the entity type: Rfi gives rfis, Submittal gives submittals and Issue gives
		/// pmissues. Types that reach the default branch make the method return null instead of a
		/// Uri, so callers must check the result for null.
		/// </summary>
		public Uri GetPortalUriForLinkedEntity(ProjectItemIdentifier itemIdentifier)
		{
            // When ItemId is 0, ItemClientId goes into the link instead. The cast to object lets
            // either id feed the same interpolation, whatever type ItemClientId has. Example:
            // ItemId 0 with client id C yields .../7/C;buid=9.
            var itemId = itemIdentifier.ItemId == 0L ? (object)itemIdentifier.ItemClientId : itemIdentifier.ItemId;
			var portalroute = CurrentDataCenter.PortalUri;

            var uri = new StringBuilder();
            uri.Append($"{portalroute}vo/");
            switch (itemIdentifier.ItemEntityType)
            {
                case WorkItemEntityType.Rfi:
                    uri.Append($"pc/{itemIdentifier.EnterpriseId}/{"rfis"}/");
                    uri.Append($"{itemIdentifier.ProjectId}/{itemId};buid={itemIdentifier.BusinessUnitId}");
                    break;
                case WorkItemEntityType.Submittal:
                    uri.Append($"pc/{itemIdentifier.EnterpriseId}/{"submittals"}/");
                    uri.Append($"{itemIdentifier.ProjectId}/{itemId};buid={itemIdentifier.BusinessUnitId}");
                    break;
                case WorkItemEntityType.Issue:
                    uri.Append($"pc/{itemIdentifier.EnterpriseId}/{"pmissues"}/");
                    uri.Append($"{itemIdentifier.ProjectId}/{itemId};buid={itemIdentifier.BusinessUnitId}");
                    break;
                case WorkItemEntityType.Document:
                    throw new NotImplementedException("Not implemented for documents");
                default:
                    return null;
            }

			return new Uri(uri.ToString());
		}

		/// <summary>
		/// The value lives in app settings, not in this service, so every reader of
		/// IAppSettingService sees the same choice. The setter throws on null before anything is
		/// written, so the previous data center is kept after a rejected set.
		/// </summary>
		public DataCenter CurrentDataCenter
        {
            get => _appSetting.CurrentDataCenter;
            set => _appSetting.CurrentDataCenter = value != null ? value : throw new NullReferenceException("Current data center can not be null.");
        }

        /// <summary>
        /// Counts both full and constrained internet access as connected. No server is contacted,
        /// so the result is only what the operating system reports about access.
        /// </summary>
        public bool IsConnected => Connectivity.NetworkAccess == NetworkAccess.Internet ||
                Connectivity.NetworkAccess == NetworkAccess.ConstrainedInternet;

        /// <summary>
        /// True when any active profile is WiFi or Ethernet, even if cellular is also present. It
        /// says nothing about whether internet access is available.
        /// </summary>
        public bool HasEthernetOrWifi => Connectivity.ConnectionProfiles.Contains(ConnectionProfile.WiFi)
                || Connectivity.ConnectionProfiles.Contains(ConnectionProfile.Ethernet);

        /// <summary>
        /// Sends one telemetry line with the runtime type name, the access level and the
        /// comma-joined profiles, e.g. "[ConnectionService] NetworkAccess: Internet,
        /// ConnectionProfiles: WiFi, Cellular".
        /// </summary>
        public void LogConnectivityInfo()
        {
            var log = $"[{this.GetType().Name}] NetworkAccess: {Connectivity.NetworkAccess}, ConnectionProfiles: {string.Join(", ", Connectivity.ConnectionProfiles)}";
            Telemetry.TrackLog(log);
        }

        /// <summary>
        /// Builds a new list on every call, so callers may change it without affecting later calls.
        /// Of the entries written here, only the three regional ones set ProductionViewable and
        /// SupportedRegions. ShortName repeats, with "Dev" used twice, while Name differs among
        /// these entries, which is why the lookup below matches on Name.
        /// </summary>
        public ICollection<DataCenter> GetAvailableDataCenters()
        {
            var dataCenters = new List<DataCenter>
                           {
                                new DataCenter
                                {
                                    Name = "North America",
                                    AuthClientId = "<client-id-prod>",
                                    AuthClientSecret = "<client-secret-prod>",
                                    IdentityHost = "identity.portal.example",
                                    UserHost = "users-production.example",
                                    PortalHost = "portal.example",
                                    AttachmentStorageHost = "attachments-production.example",
                                    MobileHost = "mobile-production.example",
                                    ImageSource = "na.png",
                                    ProductionViewable = true,
                                    SupportedRegions = new string[] { "US", "CA" },
                                    ShortName = "North America"
                                },
                                new DataCenter
                                {
                                    Name = "Europe, Middle East, and Africa (EMEA)",
                                    AuthClientId = "<client-id-prod-uk>",
                                    AuthClientSecret = "<client-secret-prod-uk>",
                                    IdentityHost = "identity-uk.portal.example",
                                    UserHost = "users-productionuk.example",
                                    PortalHost = "uk.portal.example",
                                    AttachmentStorageHost = "attachments-productionuk.example",
                                    MobileHost = "mobile-productionuk.example",
                                    ImageSource = "emea.png",
                                    ProductionViewable = true,
                                    SupportedRegions = new string[] { "GB", "IE", "ZA", "ZW" },
                                    ShortName = "EMEA"
                                },
                                new DataCenter
                                {
                                    Name = "Australia",
                                    AuthClientId = "<client-id-prod-au>",
                                    AuthClientSecret = "<client-secret-prod-au>",
                                    IdentityHost = "identity-au.portal.example",
                                    UserHost = "users-productionau.example",
                                    PortalHost = "au.portal.example",
                                    AttachmentStorageHost = "attachments-productionau.example",
                                    MobileHost = "mobile-productionau.example",
                                    ImageSource = "australia.png",
                                    ProductionViewable = true,
                                    SupportedRegions = new string[] { "AU" },
                                    ShortName = "AU"
                                },
                                new DataCenter
                                {
                                    Name = "Development",
                                    AuthClientId = "<client-id-dev>",
                                    AuthClientSecret = "<client-secret-dev>",
                                    IdentityHost = "identity-development.example",
                                    UserHost = "users-develop.example",
                                    PortalHost = "portal-develop.example",
                                    AttachmentStorageHost = "attachments-develop.example",
                                    MobileHost = "mobile-develop.example",
                                    ShortName = "Dev"
                                },
                                new DataCenter
                                {
                                    Name = "Quality Assurance",
                                    AuthClientId = "<client-id-qa>",
                                    AuthClientSecret = "<client-secret-qa>",
                                    IdentityHost = "identity-qa.example",
                                    UserHost = "users-qa.example",
                                    PortalHost = "portal-qa.example",
                                    AttachmentStorageHost = "attachments-qa.example",
                                    MobileHost = "mobile-qa.example",
                                    ShortName = "QA"
                                },
                                new DataCenter
                                {
                                    Name = "Automation",
                                    AuthClientId = "<client-id-automation>",
                                    AuthClientSecret = "<client-secret-automation>",
                                    IdentityHost = "identity-automation.example",
                                    UserHost = "users-automation.example",
                                    PortalHost = "portal-automation.example",
                                    AttachmentStorageHost = "attachments-automation.example",
                                    MobileHost = "mobile-automation.example",
                                    ShortName = "Automation"
                                },
                                new DataCenter
                                {
                                    Name = "Staging",
                                    AuthClientId = "<client-id-staging>",
                                    AuthClientSecret = "<client-secret-staging>",
                                    IdentityHost = "identitystaging.portal.example",
                                    UserHost = "users-staging.example",
                                    PortalHost = "staging.portal.example",
                                    AttachmentStorageHost = "attachments-staging.example",
                                    MobileHost = "mobile-staging.example",
                                    ShortName = "Staging"
                                },
                                new DataCenter()
                                {
                                    Name = "Release QA",
                                    AuthClientId = "<client-id-releaseqa>",
                                    AuthClientSecret = "<client-secret-releaseqa>",
                                    IdentityHost = "identity-releaseqa.example",
                                    UserHost = "users-releaseqa.example",
                                    PortalHost = "portal-releaseqa.example",
                                    AttachmentStorageHost = "attachments-releaseqa.example",
                                    MobileHost = "mobile-releaseqa.example",
                                    ShortName = "RQA"
                                },
                                new DataCenter()
                                {
                                    Name = "Performance (UC)",
                                    AuthClientId = "<client-id-performance>",
                                    AuthClientSecret = "<client-secret-qa>",
                                    IdentityHost = "identity-performance.example",
                                    UserHost = "users-performance.example",
                                    PortalHost = "portal-performance.example",
                                    AttachmentStorageHost = "attachments-performance.example",
                                    MobileHost = "mobile-performance.example",
                                    ShortName = "Perf"
                                },
                                new DataCenter
                                {
                                    Name = "Azure API Management Dev",
                                    AuthClientId = "<client-id-dev>",
                                    AuthClientSecret = "<client-secret-dev>",
                                    IdentityHost = "identity-development.example",
                                    UserHost = "users-develop.example",
                                    PortalHost = "portal-develop.example",
                                    AttachmentStorageHost = "attachments-develop.example",
                                    MobileHost = "apim-dev.example",
                                    ShortName = "Dev"
                                },
                                DataCenter.Demo,
                           };

            // First throws if no entry has exactly this Name, so renaming the Development entry
            // breaks this method. The local entry below copies Development's client credentials
            // and UserHost, and copies the other hosts only when the variable is absent.
            var development = dataCenters.First(x => x.Name == "Development");
            // FIELD_SERVER_URL (for example http://127.0.0.1:5080/) points this entry at a server
            // on this machine: sign-in under identity/, attachment storage under storage/, the
            // mobile API and the portal at its root. Without it the entry stays as written.
            var localServer = Environment.GetEnvironmentVariable("FIELD_SERVER_URL")?.TrimEnd('/');
            // Appended last, so it follows every fixed entry. TrimEnd strips trailing slashes so
            // the "/identity" and "/storage" suffixes don't produce a double separator. That
            // leaves PortalHost and MobileHost as the bare base with no trailing slash, unlike the
            // fixed MobileHost fallback, which ends in one. UserHost stays Development's in both
            // cases.
            dataCenters.Add(new DataCenter
            {
                Name = "Mobile localhost/Team develop",
                AuthClientId = development.AuthClientId,
                AuthClientSecret = development.AuthClientSecret,
                SubscriptionKey = "<subscription-key>",
                IdentityHost = localServer != null ? localServer + "/identity" : development.IdentityHost,
                UserHost = development.UserHost,
                PortalHost = localServer ?? development.PortalHost,
                AttachmentStorageHost = localServer != null ? localServer + "/storage" : development.AttachmentStorageHost,
                MobileHost = localServer ?? "http://localhost:40358/",
                ShortName = "LocalHost"
            });

            return dataCenters;
        }

        /// <summary>
        /// Works like CheckConnection without the demo-mode check: it returns live network access,
        /// forced to false and logged whenever offline simulation is on. An app in demo mode can
        /// therefore be online here while CheckConnection returns false.
        /// </summary>
        public bool IsOnline()
        {
            var isConnected = IsConnected;
            if (_appSetting.AppSimulatingOffline)
            {
                _logger.Log("[Offline Simulation] - App is offline");
                isConnected = false;
            }

            return isConnected;
        }
    }
}
