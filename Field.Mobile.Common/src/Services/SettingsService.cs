/*
 * Reads and writes user preferences through the injected app-setting service, adding only small
 * conversions. A custom home page stores a module name plus the project's id, enterprise and
 * business unit. ModuleName.None marks the project itself as home, and storing null clears the
 * choice. Drawing-cache, photo and PCO display preferences pass straight through.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Models;
using System.Collections.Generic;
using Unity;

namespace Field.Mobile.Common.Services
{
	public class SettingsService : ISettingsService
	{
        /// <summary>
        /// Filled by Unity property injection. Every method here dereferences it, so the service is
        /// usable only once it has been resolved through the container.
        /// </summary>
        [Dependency]
        public IAppSettingService AppSettingService { get; set; }

        public SettingsService() { }

        public CustomHomePage GetCustomHomePage()
        {
            return AppSettingService.CustomHomePage;
        }

        /// <summary>
        /// Both arguments are dereferenced, so neither may be null. The project's ids are copied
        /// into a new CustomHomePage, which replaces any earlier one.
        /// </summary>
        public void SetCustomHomePage(IHostedModuleItem module, Project project)
        {
            var customHomePage = new CustomHomePage()
            {
                Module = module.ModuleName,
                ProjectId = project.Id,
                EnterpriseId = project.EnterpriseId,
                BusinessUnitId = project.BusinessUnitId
            };
            AppSettingService.CustomHomePage = customHomePage;
        }

        public void DeleteCustomHomePage()
        {
            // Clears the saved home page by storing null rather than a CustomHomePage with empty
            // ids.
            AppSettingService.CustomHomePage = null;
        }

        public void SetCustomHomePageToProjectHome(Project project)
        {
            // Same shape as SetCustomHomePage, but ModuleName.None marks the project itself rather
            // than a module as home.
            var customHomePage = new CustomHomePage()
            {
                Module = ModuleName.None,
                ProjectId = project.Id,
                EnterpriseId = project.EnterpriseId,
                BusinessUnitId = project.BusinessUnitId
            };

            AppSettingService.CustomHomePage = customHomePage;
        }

        public List<int> GetDrawingCacheProjectIds()
        {
            // A new list is built on each call, so callers can change it without altering the
            // stored ids.
            return new List<int>(AppSettingService.DrawingCacheProjectIds);
        }

        public bool GetIsDrawingCacheWifiOnly()
        {
            return AppSettingService.BackgroundDownloadWifiOnly;
        }

        public bool GetAreDrawingNotificatinosenabled()
        {
            // Inverts the stored flag: storage keeps whether notifications are disabled, and this
            // returns whether they are enabled.
            return !AppSettingService.AreDrawingNotificationsDisabled;
        }

        /// <summary>
        /// Unlike the getter, this takes the disabled flag. A value read from
        /// GetAreDrawingNotificatinosenabled must be negated before it is passed back here.
        /// </summary>
        public void SetDrawingCachePreferences(List<int> projectIds, bool isWifiOnly, bool areNotificationsDisabled)
        {
            AppSettingService.BackgroundDownloadWifiOnly = isWifiOnly;
            AppSettingService.DrawingCacheProjectIds = projectIds;
            AppSettingService.AreDrawingNotificationsDisabled = areNotificationsDisabled;
        }

        public bool GetArePhotosSavedToCameraRoll()
        {
            return AppSettingService.ArePhotosSavedToCameraRoll;
        }

        public void SetPhotoCachePreferences(bool arePhotosSavedToCameraRoll)
        {
            AppSettingService.ArePhotosSavedToCameraRoll = arePhotosSavedToCameraRoll;
        }

        public void SetPCODisplayView(IEnumerable<int> PCODiplayView)
        {
            AppSettingService.PCODisplayViews = PCODiplayView;
        }

        public IEnumerable<int> GetPCODisplayView()
        {
            return AppSettingService.PCODisplayViews;
        }
    }
}
