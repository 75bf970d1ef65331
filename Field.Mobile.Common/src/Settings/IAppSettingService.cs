using System;
using System.Collections.Generic;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.Common.Settings
{
// The interface defining what AppSettingsService can do
    public interface IAppSettingService
    {
        bool DebugMode { get; set; }

        bool AppInDemoMode { get; set; }

        bool AppSimulatingOffline { get; set; }

        /// <summary>
        /// Gets or Sets the setting for whether or not to only download files while on Wi-Fi
        /// </summary>
        bool BackgroundDownloadWifiOnly { get; set; }

        bool ShouldRestoreSession { get; set; }

        AuthenticationToken AuthenticationToken { get; set; }

        CustomHomePage CustomHomePage { get; set; }

        /// <summary>
        /// Projects whose drawings are cached for offline use.
        /// </summary>
        IEnumerable<int> DrawingCacheProjectIds { get; set; }

        List<ProjectNavigationItem> FavoriteNavigationItems { get; set; }

        string AppEnvironment { get; set; }

        /// <summary>
        /// Read only; it is kept apart from CurrentUserGlobalUserId so a change of user on login
        /// can be detected.
        /// </summary>
        Guid PreviousLoggedInUserGlobalUserId { get; }

        Guid CurrentUserGlobalUserId { get; set; }

        string CurrentUserName { get; set; }

        DataCenter CurrentDataCenter { get; set; }

        SyncDelay SyncDelay { get; set; }

        /// <summary>
        /// Used with ShouldRestoreState to reopen the last navigation stack.
        /// </summary>
        string PreviousStateUrl { get; set; }

        bool ShouldRestoreState { get; set; }

        /// <summary>
        /// Number of past days of daily logs kept in the rolling window.
        /// </summary>
        int DailyLogRollingWindowDays { get; set; }

        int RecentRecordLimit { get; set; }

        bool IsImpersonating { get; set; }

        /// <summary>
        /// Id of the real user while IsImpersonating is true.
        /// </summary>
        Guid CurrentImpersonator { get; set; }

        bool AreDrawingNotificationsDisabled { get; set; }

        BackgroundDownloadState DrawingDownloadState { get; set; }
        
        bool ArePhotosSavedToCameraRoll { get; set; }

        Dictionary<int, EnterpriseModuleNames> EnterpriseCustomModuleNames { get; set; }

        RepeatNotificationDays DailyLogNotificationDays { get; set; }

        /// <summary>
        /// Date of the last daily log notification queued, so the same day is not queued twice.
        /// </summary>
        DateTime DailyLogNotificationQueueDate { get; set; }

        ProjectIdentifier CurrentProject { get; set; }
        
        string EnterpriseERPName { get; set; }

        Dictionary<NewFeature, AlertCount> NewFeatureAlertAttempts { get; set; }

        /// <summary>
        /// Gets or Sets the setting for whether to enable image compression or not when uploading photos
        /// </summary>
        bool CompressImages { get; set; }

        /// <summary>
        /// Gets or Sets the setting for which area drawing are currently filtered. Empty string means "All Areas"
        /// </summary>
        string CurrentDrawingArea { get; set; }

        /// <summary>
        /// If true, drawing location view will display as a grid instead of map (default)
        /// </summary>
        bool IsDrawingLayoutGrid { get; set; }
        
        /// <summary>
        /// List of views to hide on PCOs
        /// </summary>
        IEnumerable<int> PCODisplayViews { get; set; }
    }
}
