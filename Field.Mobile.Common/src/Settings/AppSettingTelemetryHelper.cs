/*
 * Sends "AppSettings" telemetry events tagged with the current user's ID and name. Both values
 * come from a settings service held in a static property that is created when the class is first
 * initialized and can be replaced through its setter.
 */
using System.Collections.Generic;
using Field.Mobile.Common.Enums;
using DralaRix.Telemetry;

namespace Field.Mobile.Common.Settings
{
    public static class AppSettingTelemetryHelper
    {
        public static void AddTelemetryEvent(string subject, bool isEditStarting = true, Dictionary<string, string> properties = null)
        {
            // The default entries win over caller properties. For example, a caller key "UserName"
            // is dropped, while a key such as "Screen" is added. The action is "Editing" unless
            // isEditStarting is false, in which case it is "Edited".
            var defaultProperties = new Dictionary<string, string>()
            {
                { "UserId", AppSettingService.CurrentUserGlobalUserId.ToString() },
                { "UserName", AppSettingService.CurrentUserName }
            };
            if (properties != null)
            {
                foreach (var prop in properties)
                {
                    if (!defaultProperties.ContainsKey(prop.Key))
                    {
                        defaultProperties.Add(prop.Key, prop.Value);
                    }
                }
            }
            Telemetry.TrackEvent("AppSettings", subject, isEditStarting ? "Editing" : "Edited", defaultProperties);
        }

        public static void AddTelemetryEvent(string subject, string action)
        {
            var defaultProperties = new Dictionary<string, string>()
            {
                { "UserId", AppSettingService.CurrentUserGlobalUserId.ToString() },
                { "UserName", AppSettingService.CurrentUserName}
            };
            // Unlike the first overload, this one passes the caller's action text through
            // unchanged and takes no extra properties.
            Telemetry.TrackEvent("AppSettings", subject, action, defaultProperties);
        }

        static IAppSettingService _appSettingService;
        /// <summary>
        /// The initializer runs once, while _appSettingService is still null, so it creates a new
        /// AppSettingService. Assigning the property later replaces the service that both overloads
        /// read.
        /// </summary>
        public static IAppSettingService AppSettingService { get; set; } = _appSettingService ?? (_appSettingService = new AppSettingService());
    }
}
