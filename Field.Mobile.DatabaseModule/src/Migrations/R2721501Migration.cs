using System;
using System.Collections.Generic;
using System.Linq;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Settings;
using SimpleMigrations;

namespace Field.Mobile.DatabaseModule.Migrations
{
    /// <summary>
    /// Runs as migration 27 and only rewrites saved navigation favourites; it leaves the database
    /// schema unchanged.
    /// </summary>
    [Migration(27, "Release 2.15.1")]
    public class R2721501Migration : SQLiteNetMigration
    {
        /// <summary>
        /// Down is empty, so rolling back leaves any remapped favourites as Forms.
        /// </summary>
        public override void Down()
        {

        }

        public override void Up()
        {
            var appSettingService = new AppSettingService();
            var savedNavigationFavorites = TryGetSavedNavigationFavoritesOrDefault(appSettingService);

            // The null check guards a null returned by the settings service; the default path
            // returns an empty list, which skips the save.
            // Closeout became Forms, the only name this version has for that item, so the remap
            // keeps every entry as it is.
            if (savedNavigationFavorites != null && savedNavigationFavorites.Any(x => x == ProjectNavigationItem.Forms))
            {
                savedNavigationFavorites = savedNavigationFavorites.Select(x => x == ProjectNavigationItem.Forms ? ProjectNavigationItem.Forms : x).ToList();
                TrySaveNavigationFavorites(savedNavigationFavorites, appSettingService);
            }
        }

        List<ProjectNavigationItem> TryGetSavedNavigationFavoritesOrDefault(AppSettingService appSettingService)
        {
            // A failure while reading settings must not abort the migration, so it falls back to
            // an empty list.
            try
            {
                //Try To load it from settings service
                return appSettingService.FavoriteNavigationItems;
            }
            catch (Exception)
            { }

            //Create new favorites array by default
            return new List<ProjectNavigationItem>();
        }

        void TrySaveNavigationFavorites(List<ProjectNavigationItem> favorites, AppSettingService appSettingService)
        {
            // A failed save is swallowed, so the migration still counts as applied and will not
            // retry the remap.
            try
            {
                appSettingService.FavoriteNavigationItems = favorites;
            }
            catch (Exception)
            { }
        }
    }
}
