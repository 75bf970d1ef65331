/*
 * Holds keys for the home page module setting. Each value equals its name.
 */
namespace Field.Mobile.Common.Services.Navigation
{
    public struct UserSettingsNavParams
    {
        public const string HomePageModule = nameof(HomePageModule);

        public const string HomePageIsProjectHomePage = nameof(HomePageIsProjectHomePage);
    }
}
