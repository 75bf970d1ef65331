/*
 * Persists app-wide preferences and session values through the cross-platform settings plugin,
 * each under its own string key. Simple values go straight to storage on every read and write,
 * with a fallback default when the key is missing. Complex values are stored as JSON and held in
 * static cache fields, so all instances share one cache. Their getters read storage only while the
 * cache is unset, and their setters update the cache and storage together, removing the key when
 * given null. Some setters also push the new value to telemetry, so later events carry it.
 */
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Enums;
using Newtonsoft.Json;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using DralaRix.Telemetry;

namespace Field.Mobile.Common.Settings
{
    public class AppSettingService : IAppSettingService
    {
        /// <summary>
        /// Storage key strings. If one is renamed, values already saved under the old key are no
        /// longer found, and the getter falls back to its default.
        /// </summary>
        private const string ShouldRestoreSessionKey = "should_restore_session_key";
        private const string AppInDemoModeKey = "app_in_demo_mode";
        private const bool IsAppInDemoModeDefault = false;
        private const string AppSimulatingOfflineKey = "app_simulating_offline";
        private const bool IsAppSimulatingOfflineDefault = false;
        private const string BackgroundDownloadWifiOnlyKey = "background_download_wifi_only";
        private const bool BackgroundDownloadWifiOnlyDefault = true;
        private const string AppEnvironmentKey = "app_env_key";
        private static readonly string AppEnvironmentDefault = "dev";
        private const string CurentDataCenterKey = "datacenter_key";
        public const string IdentityModelKey = "identity_model";
        public const string CustomHomePageKey = "custom_homepage_Key";
        public const string DrawingCacheProjectIdsKey = "drawing_cache_project_ids_key";
        public const string PCODisplayViewsKey = "pco_display_views_key";
        public const string CurrentUserGlobalUserIdKey = "current_user_guid";
        public const string PreviousUserGlobalUserIdKey = "previous_user_guid";
        private static readonly Guid CurrentUserGlobalUserIdDefault = Guid.Empty;
        private static readonly Guid PreviousUserGlobalUserIdDefault = Guid.Empty;
        private const string CurrentUserNameIdKey = "current_user_name";
        private static readonly string CurrentUserNameDefault = string.Empty;
        private const string SyncDelayKey = "sync_delay_key";
        private const string PreviousStateUrlKey = "previous_state_url_key";
        private const string DrawingDownloadStateKey = "drawing_download_state_key";
        public const string AreDrawingNotificationsDisabledKey = "are_drawing_notifications_disabled_key";
        public const string ArePhotosSavedToCameraRollKey = "are_photos_saved_to_camera_roll_key";
        public const string EnterpriseCustomModuleNamesKey = "enterprise_custom_module_names_key";
        public const string DailyLogNitificationDaysKey = "daily_Log_notification_days_key";
        public const string DailyLogNotificationQueueDateKey = "daily_log_notification_queue_date_key";
        public const string CurrentProjectKey = "current_project_key";
        public const string NewFeatureAlertAttemptsKey = "feature_alert_attempts_key";
        public const string CurrentDrawingAreaKey = "current_drawing_area_key";
        private static readonly string CurrentDrawingAreaDefault = string.Empty;
        public const string IsDrawingLayoutGridKey = "drawing_layout_grid_key";
        /// <summary>
        /// CurrentProject reads and writes its JSON under this key.
        /// </summary>
        public const string CurrentProjectId = "current_project_id_key";
        public const string CurrentEnterpriseERPName = "current_enterprise_erp_name";
        private static readonly string EnterpriseERPNameDefault = "";

        /// <summary>
        /// Static caches for the JSON-backed properties. They live for the whole process, are
        /// shared by every instance, and are filled lazily by the matching getters.
        /// </summary>
        private static Dictionary<NewFeature, AlertCount> _newFeatureAlertAttempts;
        private static ProjectIdentifier _currentProject;
        private static AuthenticationToken _identityModelCache;
        private static CustomHomePage _customHomePage;
        private static RepeatNotificationDays _dailyLogNitificationDays;
        private static IEnumerable<int> _drawingCacheProjectIds;
        private static IEnumerable<int> _pcoDisplayViews;
        private static List<ProjectNavigationItem> _favoriteNavigationItems;
        private static Dictionary<int, EnterpriseModuleNames> _enterpriseCustomModuleNames;
        private static SyncDelay _currentSyncDelay;
        private static DataCenter _currentDataCenterCache;
        /// <summary>
        /// Fallbacks for settings read through literal keys further down: a 30-day rolling window,
        /// a limit of 20 recent records, impersonation off, and image compression on.
        /// </summary>
        private const int DailyLogRollingWindowDaysDefault = 30;
        private const int RecentRecordLimitDefault = 20;
        private const bool IsImpersonatingDefault = false;
        private const bool CompressImagesDefault = true;

        /// <summary>
        /// This is resolved on each access, so every read and write goes to whatever store the
        /// plugin's Current instance exposes at that moment.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;

        /// <summary>
        /// Any key in this per-instance dictionary that is missing from the static cache is merged
        /// in by the getter. Unlike the cache, this dictionary is not static.
        /// </summary>
        public Dictionary<NewFeature, AlertCount> NewFeatureAlertAttemptsDefault = new Dictionary<NewFeature, AlertCount>();

        public Dictionary<NewFeature, AlertCount> NewFeatureAlertAttempts
        {
            get
            {
                // The dictionary loads once. When nothing is stored, the cache becomes this
                // default dictionary object itself rather than a copy of it.
                if (_newFeatureAlertAttempts == null)
                {
                    var alertAttempts = AppSettings.GetValueOrDefault(NewFeatureAlertAttemptsKey, string.Empty);
                    _newFeatureAlertAttempts = !string.IsNullOrEmpty(alertAttempts)
                        ? JsonConvert.DeserializeObject<Dictionary<NewFeature, AlertCount>>(alertAttempts)
                        : NewFeatureAlertAttemptsDefault;
                }

                // Adds every default entry whose key is missing and saves the merged result. For
                // example, if the stored JSON holds only feature A and the defaults hold A and B,
                // then B is added with its default count and the JSON is rewritten, while A keeps
                // its stored count.
                var attemptsToAdd = (NewFeatureAlertAttemptsDefault.Where(x => !_newFeatureAlertAttempts.ContainsKey(x.Key)));
                if (attemptsToAdd.Any())
                {
                    // ToList materialises the pending entries before any Add runs, because the
                    // Where query is lazy and evaluates ContainsKey only as it is enumerated.
                    attemptsToAdd.ToList().ForEach(x => _newFeatureAlertAttempts.Add(x.Key, x.Value));
                    var json = JsonConvert.SerializeObject(_newFeatureAlertAttempts);
                    AppSettings.AddOrUpdateValue(NewFeatureAlertAttemptsKey, json);
                }

                return _newFeatureAlertAttempts;
            }
            set
            {
                // Null clears both the cache and the stored key, so the next get reloads from
                // storage and starts again from the defaults.
                _newFeatureAlertAttempts = value;
                if (_newFeatureAlertAttempts != null)
                {
                    var json = JsonConvert.SerializeObject(_newFeatureAlertAttempts);
                    AppSettings.AddOrUpdateValue(NewFeatureAlertAttemptsKey, json);
                }
                else
                {
                    AppSettings.Remove(NewFeatureAlertAttemptsKey);
                }
            }
        }

        public bool DebugMode
        {
            get { return AppSettings.GetValueOrDefault("DebugMode", false); }
            set { AppSettings.AddOrUpdateValue("DebugMode", value); }
        }

        public bool AreDrawingNotificationsDisabled
        {
            get { return AppSettings.GetValueOrDefault(AreDrawingNotificationsDisabledKey, false); }
            set { AppSettings.AddOrUpdateValue(AreDrawingNotificationsDisabledKey, value); }
        }

        public BackgroundDownloadState DrawingDownloadState
        {
            // The enum is stored as its int value and cast back on read, with None as the fallback
            // when the key is missing.
            get { return (BackgroundDownloadState)AppSettings.GetValueOrDefault(DrawingDownloadStateKey, (int)BackgroundDownloadState.None); }
            set { AppSettings.AddOrUpdateValue(DrawingDownloadStateKey, (int)value); }
        }

        public bool ArePhotosSavedToCameraRoll
        {
            get { return AppSettings.GetValueOrDefault(ArePhotosSavedToCameraRollKey, false); }
            set { AppSettings.AddOrUpdateValue(ArePhotosSavedToCameraRollKey, value); }
        }

        public ProjectIdentifier CurrentProject
        {
            get
            {
                // ProjectIdentifier.Empty marks an unloaded cache, so storage is read again on
                // every get for as long as no project is saved.
                if (!_currentProject.Equals(ProjectIdentifier.Empty)) return _currentProject;
                var json = AppSettings.GetValueOrDefault(CurrentProjectId, string.Empty);
                var project = !string.IsNullOrEmpty(json) ? JsonConvert.DeserializeObject<ProjectIdentifier>(json) : ProjectIdentifier.Empty;
                _currentProject = project;
                return project;
            }
            set
            {
                // Assigning Empty counts as clearing: the key is removed instead of Empty being
                // serialized.
                if (!value.Equals(ProjectIdentifier.Empty))
                {
                    _currentProject = value;
                    var json = JsonConvert.SerializeObject(value);
                    AppSettings.AddOrUpdateValue(CurrentProjectId, json);
                }
                else
                {
                    _currentProject = ProjectIdentifier.Empty;
                    AppSettings.Remove(CurrentProjectId);
                }
            }
        }

        /// <summary>An Enterprise ERP Name Cache</summary>
        /// <value>Saves the Erp Name to the settings plugin</value>
        public string EnterpriseERPName
        {
            get { return AppSettings.GetValueOrDefault(CurrentEnterpriseERPName, EnterpriseERPNameDefault); }
            set { AppSettings.AddOrUpdateValue(CurrentEnterpriseERPName, value); }
        }

        public bool AppInDemoMode
        {
            get { return AppSettings.GetValueOrDefault(AppInDemoModeKey, IsAppInDemoModeDefault); }
            set { AppSettings.AddOrUpdateValue(AppInDemoModeKey, value); }
        }

        public bool AppSimulatingOffline
        {
            get => AppSettings.GetValueOrDefault(AppSimulatingOfflineKey, IsAppSimulatingOfflineDefault);
            set => AppSettings.AddOrUpdateValue(AppSimulatingOfflineKey, value);
        }

        public bool BackgroundDownloadWifiOnly
        {
            get { return AppSettings.GetValueOrDefault(BackgroundDownloadWifiOnlyKey, BackgroundDownloadWifiOnlyDefault); }
            set { AppSettings.AddOrUpdateValue(BackgroundDownloadWifiOnlyKey, value); }
        }

        public bool ShouldRestoreSession
        {
            get { return AppSettings.GetValueOrDefault(ShouldRestoreSessionKey, false); }
            set { AppSettings.AddOrUpdateValue(ShouldRestoreSessionKey, value); }
        }

        public DateTime DailyLogNotificationQueueDate
        {
            // When no queue date has been saved, this returns default(DateTime), which is
            // DateTime.MinValue.
            get { return AppSettings.GetValueOrDefault(DailyLogNotificationQueueDateKey, default(DateTime)); }
            set { AppSettings.AddOrUpdateValue(DailyLogNotificationQueueDateKey, value); }
        }

        public AuthenticationToken AuthenticationToken
        {
            get
            {
                // Null doubles as the "not loaded" marker, so each get repeats the storage read
                // while no token is saved.
                if (_identityModelCache != null) return _identityModelCache;
                var json = AppSettings.GetValueOrDefault(IdentityModelKey, string.Empty);
                var token = !string.IsNullOrEmpty(json)
                    ? JsonConvert.DeserializeObject<AuthenticationToken>(json)
                    : null;
                _identityModelCache = token;
                return token;
            }
            set
            {
                // Null removes the token from both the cache and storage, and any other value
                // replaces the stored JSON.
                if (value != null)
                {
                    _identityModelCache = value;
                    var json = JsonConvert.SerializeObject(value);
                    AppSettings.AddOrUpdateValue(IdentityModelKey, json);
                }
                else
                {
                    _identityModelCache = null;
                    AppSettings.Remove(IdentityModelKey);
                }
            }
        }

        public CustomHomePage CustomHomePage
        {
            get
            {
                // As with the token, a null cache sends every get back to storage until a page has
                // been saved.
                if (_customHomePage != null)
                {
                    return _customHomePage;
                }
                var json = AppSettings.GetValueOrDefault(CustomHomePageKey, string.Empty);
                var customHomePage = !string.IsNullOrEmpty(json) ? JsonConvert.DeserializeObject<CustomHomePage>(json) : null;
                _customHomePage = customHomePage;
                return customHomePage;
            }
            set
            {
                if (value != null)
                {
                    _customHomePage = value;
                    var json = JsonConvert.SerializeObject(value);
                    AppSettings.AddOrUpdateValue(CustomHomePageKey, json);
                }
                else
                {
                    _customHomePage = null;
                    AppSettings.Remove(CustomHomePageKey);
                }
            }
        }

        public RepeatNotificationDays DailyLogNotificationDays
        {
            get
            {
                // Absent JSON leaves both the cache and the result null, so callers must handle
                // the case where no notification days have been chosen.
                if (_dailyLogNitificationDays != null)
                {
                    return _dailyLogNitificationDays;
                }
                var json = AppSettings.GetValueOrDefault(DailyLogNitificationDaysKey, string.Empty);
                var notificationDays = !string.IsNullOrEmpty(json) ? JsonConvert.DeserializeObject<RepeatNotificationDays>(json) : null;
                _dailyLogNitificationDays = notificationDays;
                return notificationDays;
            }
            set
            {
                if (value != null)
                {
                    _dailyLogNitificationDays = value;
                    var json = JsonConvert.SerializeObject(value);
                    AppSettings.AddOrUpdateValue(DailyLogNitificationDaysKey, json);
                }
                else
                {
                    _dailyLogNitificationDays = null;
                    AppSettings.Remove(DailyLogNitificationDaysKey);
                }
            }
        }

        public IEnumerable<int> DrawingCacheProjectIds
        {
            get
            {
                // When no JSON is stored, a new empty list is cached but not written to storage
                // until a value is assigned.
                if (_drawingCacheProjectIds == null)
                {
                    var json = AppSettings.GetValueOrDefault(DrawingCacheProjectIdsKey, string.Empty);
                    _drawingCacheProjectIds = string.IsNullOrEmpty(json)
                        ? new List<int>()
                        : JsonConvert.DeserializeObject<IEnumerable<int>>(json);
                }

                return _drawingCacheProjectIds;
            }
            set
            {
                // The assigned collection is cached as is. Later changes made directly to that
                // same object are saved only if it is assigned again.
                _drawingCacheProjectIds = value;

                if (_drawingCacheProjectIds != null)
                {
                    var json = JsonConvert.SerializeObject(_drawingCacheProjectIds);
                    AppSettings.AddOrUpdateValue(DrawingCacheProjectIdsKey, json);
                }
                else
                {
                    AppSettings.Remove(DrawingCacheProjectIdsKey);
                }
            }
        }

        public IEnumerable<int> PCODisplayViews
        {
            get
            {
                if (_pcoDisplayViews == null)
                {
                    var json = AppSettings.GetValueOrDefault(PCODisplayViewsKey, string.Empty);
                    _pcoDisplayViews = string.IsNullOrEmpty(json)
                        ? new List<int>()
                        : JsonConvert.DeserializeObject<IEnumerable<int>>(json);
                }

                return _pcoDisplayViews;
            }
            set
            {
                // This follows the same rules as DrawingCacheProjectIds: a null value removes the
                // key, and any other value is cached and saved as JSON.
                _pcoDisplayViews = value;

                if (_pcoDisplayViews != null)
                {
                    var json = JsonConvert.SerializeObject(_pcoDisplayViews);
                    AppSettings.AddOrUpdateValue(PCODisplayViewsKey, json);
                }
                else
                {
                    AppSettings.Remove(PCODisplayViewsKey);
                }
            }
        }

        /// <summary>
        /// Four default favorites, in this order, used only when no favorites have been stored.
        /// Unlike the static cache, this list belongs to the instance.
        /// </summary>
        private readonly List<ProjectNavigationItem> _favoriteNavigationItemDefaults = new List<ProjectNavigationItem>()
        {
            ProjectNavigationItem.ProjectHome,
            ProjectNavigationItem.Drawings,
            ProjectNavigationItem.DailyLogs,
            ProjectNavigationItem.Contacts
        };

        public List<ProjectNavigationItem> FavoriteNavigationItems
        {
            get
            {
                if (_favoriteNavigationItems == null)
                {
                    string json = AppSettings.GetValueOrDefault("FavoriteNavigationItems", string.Empty);
                    if (!string.IsNullOrEmpty(json))
                    {
                        // If the user has set anything as a favorite, use those values
                        _favoriteNavigationItems = JsonConvert.DeserializeObject<List<ProjectNavigationItem>>(json);
                    }
                    else
                    {
                        // Otherwise, use the default values and save it to the app preferences
                        _favoriteNavigationItems = _favoriteNavigationItemDefaults;

                        // Once this write happens, later loads take the stored branch, so this
                        // device never applies the default list again. The cache now holds the
                        // defaults list object itself, and edits to it are saved only when
                        // assigned back through the setter.
                        string defaultJson = JsonConvert.SerializeObject(_favoriteNavigationItems);
                        AppSettings.AddOrUpdateValue("FavoriteNavigationItems", defaultJson);
                    }
                }
                return _favoriteNavigationItems;
            }
            set
            {
                _favoriteNavigationItems = value;
                if (_favoriteNavigationItems != null)
                {
                    var json = JsonConvert.SerializeObject(_favoriteNavigationItems);
                    AppSettings.AddOrUpdateValue("FavoriteNavigationItems", json);
                }
                else
                {
                    AppSettings.Remove("FavoriteNavigationItems");
                }
            }
        }

        public Dictionary<int, EnterpriseModuleNames> EnterpriseCustomModuleNames
        {
            get
            {
                // When nothing is stored, an empty dictionary is cached but not saved until a
                // value is assigned through the setter.
                if (_enterpriseCustomModuleNames == null)
                {
                    var json = AppSettings.GetValueOrDefault(EnterpriseCustomModuleNamesKey, string.Empty);
                    var moduleNames = !string.IsNullOrEmpty(json)
                        ? JsonConvert.DeserializeObject<Dictionary<int, EnterpriseModuleNames>>(json)
                        : new Dictionary<int, EnterpriseModuleNames>();
                    _enterpriseCustomModuleNames = moduleNames;
                }

                return _enterpriseCustomModuleNames;
            }
            set
            {
                _enterpriseCustomModuleNames = value;

                if (_enterpriseCustomModuleNames != null)
                {
                    var json = JsonConvert.SerializeObject(_enterpriseCustomModuleNames);
                    AppSettings.AddOrUpdateValue(EnterpriseCustomModuleNamesKey, json);
                }
                else
                {
                    AppSettings.Remove(EnterpriseCustomModuleNamesKey);
                }
            }
        }

        public string AppEnvironment
        {
            // Falls back to "dev" when no environment has been saved.
            get { return AppSettings.GetValueOrDefault(AppEnvironmentKey, AppEnvironmentDefault); }
            set { AppSettings.AddOrUpdateValue(AppEnvironmentKey, value); }
        }

        public Guid CurrentUserGlobalUserId
        {
            get { return AppSettings.GetValueOrDefault(CurrentUserGlobalUserIdKey, CurrentUserGlobalUserIdDefault); }
            set
            {
                // Reads the still-stored current ID before overwriting it, so that ID can become
                // the previous user. For example, with current A, setting B outside demo mode
                // gives previous A and current B. If the current ID is Guid.Empty, or demo mode is
                // on, the previous ID keeps its old value.
                if (!CurrentUserGlobalUserId.Equals(Guid.Empty) && !AppInDemoMode)
                {
                    PreviousLoggedInUserGlobalUserId = CurrentUserGlobalUserId;
                }
                AppSettings.AddOrUpdateValue(CurrentUserGlobalUserIdKey, value);

                // Guid.Empty clears the telemetry identifier by passing null, and any other ID is
                // sent in its string form.
                Telemetry.SetIdentifier((value.Equals(Guid.Empty)) ? null : value.ToString());
            }
        }

        public string CurrentUserName
        {
            get { return AppSettings.GetValueOrDefault(CurrentUserNameIdKey, CurrentUserNameDefault); }
            set { AppSettings.AddOrUpdateValue(CurrentUserNameIdKey, value); }
        }

        public string CurrentDrawingArea
        {
            get { return AppSettings.GetValueOrDefault(CurrentDrawingAreaKey, CurrentDrawingAreaDefault); }
            set { AppSettings.AddOrUpdateValue(CurrentDrawingAreaKey, value); }
        }

        public bool IsDrawingLayoutGrid
        {
            // Defaults to true, so the grid layout is used until a value is saved.
            get { return AppSettings.GetValueOrDefault(IsDrawingLayoutGridKey, true); }
            set { AppSettings.AddOrUpdateValue(IsDrawingLayoutGridKey, value); }
        }

        public Guid PreviousLoggedInUserGlobalUserId
        {
            get { return AppSettings.GetValueOrDefault(PreviousUserGlobalUserIdKey, PreviousUserGlobalUserIdDefault); }
            set { AppSettings.AddOrUpdateValue(PreviousUserGlobalUserIdKey, value); }
        }

        public SyncDelay SyncDelay
        {
            get
            {
                // Unlike the other JSON-backed getters, a missing value is not left as null. A new
                // SyncDelay is created and saved through the setter, and that becomes the cached
                // result.
                if (_currentSyncDelay != null) return _currentSyncDelay;
                var json = AppSettings.GetValueOrDefault(SyncDelayKey, string.Empty);
                if (!string.IsNullOrEmpty(json))
                {
                    _currentSyncDelay = JsonConvert.DeserializeObject<SyncDelay>(json);
                }
                else
                {
                    SyncDelay = new SyncDelay(); // sets and saves a default
                }
                return _currentSyncDelay;
            }
            set
            {
                // Null is replaced by a new default SyncDelay, so the setter writes the key on
                // every call and never removes it.
                _currentSyncDelay = value ?? new SyncDelay();
                var json = JsonConvert.SerializeObject(_currentSyncDelay);
                AppSettings.AddOrUpdateValue(SyncDelayKey, json);
            }
        }

        public DataCenter CurrentDataCenter
        {
            get
            {
                if (_currentDataCenterCache != null) return _currentDataCenterCache;
                var json = AppSettings.GetValueOrDefault(CurentDataCenterKey, string.Empty);
                // When nothing is stored, DataCenter.Demo is cached and returned but not saved to
                // storage.
                var dataCenter = !string.IsNullOrEmpty(json) ? JsonConvert.DeserializeObject<DataCenter>(json) : DataCenter.Demo;
                _currentDataCenterCache = dataCenter;
                return dataCenter;
            }
            set
            {
                if (value != null)
                {
                    _currentDataCenterCache = value;
                    var json = JsonConvert.SerializeObject(value);
                    AppSettings.AddOrUpdateValue(CurentDataCenterKey, json);
                    // The DataCenter telemetry property tracks the stored value: it receives the
                    // name on set and null on clear.
                    Telemetry.AddAdditionalProperty("DataCenter", value.Name);
                }
                else
                {
                    _currentDataCenterCache = null;
                    AppSettings.Remove(CurentDataCenterKey);
                    Telemetry.AddAdditionalProperty("DataCenter", null);
                }
            }
        }

        public string PreviousStateUrl
        {
            get { return AppSettings.GetValueOrDefault(PreviousStateUrlKey, string.Empty); }
            set { AppSettings.AddOrUpdateValue(PreviousStateUrlKey, value); }
        }

        public bool ShouldRestoreState
        {
            get { return AppSettings.GetValueOrDefault("should_restore_state_key", false); }
            set { AppSettings.AddOrUpdateValue("should_restore_state_key", value); }
        }

        public int DailyLogRollingWindowDays
        {
            get { return AppSettings.GetValueOrDefault("daily_log_rolling_window_days_key", DailyLogRollingWindowDaysDefault); }
            set { AppSettings.AddOrUpdateValue("daily_log_rolling_window_days_key", value); }
        }

        public int RecentRecordLimit
        {
            get { return AppSettings.GetValueOrDefault("recent_record_limit", RecentRecordLimitDefault); }
            set { AppSettings.AddOrUpdateValue("recent_record_limit", value); }
        }

        public bool IsImpersonating
        {
            get { return AppSettings.GetValueOrDefault("is_impersonating_user_key", IsImpersonatingDefault); }
            set
            {
                AppSettings.AddOrUpdateValue("is_impersonating_user_key", value);
                // Every change is also recorded as a telemetry property in string form, for
                // example "True" or "False".
                Telemetry.AddAdditionalProperty("IsImpersonating", value.ToString());
            }
        }

        public bool CompressImages
        {
            get { return AppSettings.GetValueOrDefault("compress_images_key", CompressImagesDefault); }
            set
            {
                AppSettings.AddOrUpdateValue("compress_images_key", value);
                Telemetry.AddAdditionalProperty("CompressImages", value.ToString());
            }
        }

        public Guid CurrentImpersonator
        {
            // Returns Guid.Empty when no impersonator is stored. The setter sends the GUID's
            // string form to telemetry, including the empty GUID.
            get { return AppSettings.GetValueOrDefault("current_impersonator_key", Guid.Empty); }
            set
            {
                AppSettings.AddOrUpdateValue("current_impersonator_key", value);
                Telemetry.AddAdditionalProperty("Impersonator", value.ToString());
            }
        }
    }
}
