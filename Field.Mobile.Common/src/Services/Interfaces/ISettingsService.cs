using Field.Models;
using Field.Mobile.Common.Models;
using System.Collections.Generic;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// Reads and writes user preferences that are kept between launches.
    /// </summary>
    public interface ISettingsService
    {
        CustomHomePage GetCustomHomePage();
        void SetCustomHomePage(IHostedModuleItem module, Project project);
        /// <summary>
        /// Points the custom home page at the project's home page instead of at a module.
        /// </summary>
        void SetCustomHomePageToProjectHome(Project project);
        void DeleteCustomHomePage();

        /// <summary>
        /// Gets a collection of Project IDs whose documents should
        /// be cached locally.
        /// </summary>
        /// <returns></returns>
        List<int> GetDrawingCacheProjectIds();

        /// <summary>
        /// Gets whether or not documents should only be cached on
        /// a wifi connection.
        /// </summary>
        bool GetIsDrawingCacheWifiOnly();
        /// <summary>
        /// Reports whether drawing notifications are enabled.
        /// </summary>
        bool GetAreDrawingNotificatinosenabled();

        /// <summary>
        /// The third argument here is "disabled", while the getter above reports "enabled", so the
        /// two are opposites.
        /// </summary>
        void SetDrawingCachePreferences(List<int> projectIds, bool isWifiOnly, bool areNotificationsDisabled);

        /// <summary>
        /// Gets whether or not photos should be saved to
        /// the camera roll.
        /// </summary>
        bool GetArePhotosSavedToCameraRoll();

        void SetPhotoCachePreferences(bool arePhotosSavedToCameraRoll);

        /// <summary>
        /// Stores a list of ints that stands for the PCO display view.
        /// </summary>
        void SetPCODisplayView(IEnumerable<int> PCODiplayView);

        IEnumerable<int> GetPCODisplayView();
    }
}
