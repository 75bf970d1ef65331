using Newtonsoft.Json;
using PropertyChanged;

namespace Field.Mobile.Common
{
    /// <summary>
    /// One server environment: the hosts that sign-in, REST calls, the portal and attachment
    /// storage go to, and the sign-in client. A host without a scheme is reached over https; a
    /// host with one (the localhost entry) is used as it is. The chosen entry is stored as JSON in
    /// the settings, so the derived addresses are not stored.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class DataCenter
    {
        public const string DemoName = "Demo";

        /// <summary>
        /// Demo mode: no server is called; the data comes from the local demo database. The portal
        /// host (North America's) only forms the web links that demo records show, such as a
        /// drawing markup's link to its RFI.
        /// </summary>
        public static DataCenter Demo => new DataCenter { Name = DemoName, ShortName = DemoName, ProductionViewable = true, PortalHost = "portal.example" };

        public string Name { get; set; }
        public string ShortName { get; set; }
        public string AuthClientId { get; set; }
        public string AuthClientSecret { get; set; }
        public string SubscriptionKey { get; set; }
        public string IdentityHost { get; set; }
        public string UserHost { get; set; }
        public string PortalHost { get; set; }
        public string AttachmentStorageHost { get; set; }
        public string MobileHost { get; set; }
        public string ImageSource { get; set; }
        public bool ProductionViewable { get; set; }
        public string[] SupportedRegions { get; set; }

        [JsonIgnore]
        public bool IsSelected { get; set; }

        [JsonIgnore]
        public bool IsDemo => Name == DemoName;

        /// <summary>
        /// Base of the REST calls; ends with '/' so relative request paths append to it.
        /// </summary>
        [JsonIgnore]
        public string BaseUri => ToUri(MobileHost);

        [JsonIgnore]
        public string PortalUri => ToUri(PortalHost);

        [JsonIgnore]
        public string AttachmentStorageUri => ToUri(AttachmentStorageHost);

        [JsonIgnore]
        public string UserUri => ToUri(UserHost);

        /// <summary>
        /// The sign-in authority, without a trailing '/' so it equals the issuer the provider
        /// names.
        /// </summary>
        [JsonIgnore]
        public string IdentityBaseUri => ToUri(IdentityHost)?.TrimEnd('/');

        [JsonIgnore]
        public string ScopeValue => "openid profile email offline_access";

        /// <summary>
        /// The sign-in provider redirects here with the code; the login web view stops at it, so
        /// the address is never loaded.
        /// </summary>
        [JsonIgnore]
        public string RedirectUriValue => $"{Constants.Scheme}://callback";

        static string ToUri(string host)
        {
            if (string.IsNullOrEmpty(host))
                return null;

            var uri = host.Contains("://") ? host : $"https://{host}";
            return uri.EndsWith("/") ? uri : uri + "/";
        }
    }
}
