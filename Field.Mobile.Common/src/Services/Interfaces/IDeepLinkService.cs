/*
 * Declares a URL check and two NavigateToTeamUrl overloads; the second adds an
 * IConfirmDeepLinkNavigationAsync, and both default navigateFromRelated to false.
 */
using Prism.Navigation;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IDeepLinkService
    {
        bool CanHandleUrl(string url);

        Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, bool navigateFromRelated = false);

        Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false);
    }
}
