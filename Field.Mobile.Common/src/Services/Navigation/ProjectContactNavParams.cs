/*
 * Holds the key for a distribution group list. Its value equals its name.
 */
namespace Field.Mobile.Common.Services.Navigation
{
    public struct ProjectContactNavParams
    {
        public const string DistributionGroupNavigationList = nameof(DistributionGroupNavigationList);
    }
}
