/*
 * Recognises RFI deep-link URLs and hands them to the RFI navigation service. Both entry points
 * percent-decode the URL first. A shared TeamUrlParser then tries a list link before an item link.
 * A list link sets the current project, optionally asks a confirmation callback, and resets to
 * that project's RFI list; an item link pushes the RFI detail page. The Prism navigation service
 * passed in is assigned to the RFI navigation service just before each navigation, so callers must
 * supply it on every call.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.DeepLink;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.RfiModule.Services.Interfaces;
using Prism.Navigation;
using System.Threading.Tasks;

namespace Field.Mobile.RfiModule.Services
{
    public class RfiDeepLinkService : IDeepLinkService
    {
        private readonly IRfiNavigationService _rfiNavigationService;
        private readonly TeamUrlParser _teamUrlParser;

        public RfiDeepLinkService(IRfiNavigationService rfiNavigationService)
        {
            _rfiNavigationService = rfiNavigationService;
            // Built once with fixed arguments and shared by CanHandleUrl and both navigation
            // paths, so all three agree on which URLs count as RFI links.
            _teamUrlParser = new TeamUrlParser("rfis", WorkItemEntityType.Rfi, "register");
        }

        public bool CanHandleUrl(string url)
        {
            // Decoding here matches NavigateToTeamUrl, so a URL accepted here is parsed in the
            // same form when navigated.
            var unescapedUrl = System.Uri.UnescapeDataString(url);
            return _teamUrlParser.TryParseItem(unescapedUrl, out var _) || // try to parse a deep link into an rfi page
                _teamUrlParser.TryParseList(unescapedUrl, out var _); // try to parse a deep link into the rfi list
        }

        public Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, bool navigateFromRelated = false)
        {
            // Passing null for the confirmation callback makes a list link navigate without
            // asking.
            return NavigateToTeamUrl(url, prismNavigationService, null, navigateFromRelated);
        }

        public async Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false)
        {
            var unescapedUrl = System.Uri.UnescapeDataString(url);

            await RfiList_NavigateToTeamUrl(unescapedUrl, prismNavigationService, confirmDeepLink, navigateFromRelated);
        }

        private async Task RfiList_NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false)
        {
            // List form is tried first; a URL matching neither form falls through to
            // Rfi_NavigateToTeamUrl, which then does nothing.
            if (_teamUrlParser.TryParseList(url, out var projectIdentifier))
            {
                // The current project is set before confirmation, so it changes even when the
                // callback declines navigation.
                await _rfiNavigationService.SetCurrentProject(projectIdentifier);
                var noConfirmation = confirmDeepLink is null;
                // With no callback the OR short-circuits, so CanDeepLinkNavigateAsync is never
                // called on null.
                var canNavigate = noConfirmation  || await confirmDeepLink.CanDeepLinkNavigateAsync();
                if (canNavigate)
                {
                    _rfiNavigationService.PrismNavigationService = prismNavigationService;
                    await _rfiNavigationService.ResetToProjectRfiList(projectIdentifier, true);
                }
            }
            else
            {
                // The confirmation callback is not passed on, so item links never ask before
                // navigating.
                await Rfi_NavigateToTeamUrl(url, prismNavigationService, navigateFromRelated);
            }
        }

        private async Task Rfi_NavigateToTeamUrl(string url, INavigationService prismNavigationService, bool navigateFromRelated)
        {
            if (_teamUrlParser.TryParseItem(url, out var projectItemIdentifier))
            {
                _rfiNavigationService.PrismNavigationService = prismNavigationService;
                // Positional flags map to isFullModal true, isDeepLink true, removeCurrentPage
                // false, ShowNextPrevious false.
                await _rfiNavigationService.PushRfiDetails(projectItemIdentifier, true, true, false, false, navigateFromRelated);
            }
        }
    }
}
