/*
 * Recognizes drawing deep links and opens the matching drawing screen. Both public paths unescape
 * the URL and then try two parse forms in the same order: a single drawing first, then a
 * project-level drawing link. A URL that fits both forms is therefore treated as a single drawing.
 * Before navigating, the caller's Prism navigation service is handed to the drawing navigation
 * service. An optional confirmation callback can cancel the navigation.
 */
using System;
using Field.DTOs.Enums;
using Field.Mobile.Common.Services.DeepLink;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Prism.Navigation;
using System.Threading.Tasks;

namespace Field.Mobile.DrawingModule.Services
{
    public class DrawingDeepLinkService : IDeepLinkService
    {
        private readonly IDrawingNavigationService _drawingNavigationService;
        private readonly TeamUrlParser _teamUrlParser;
        private readonly IFeatureService _featureService;

        public DrawingDeepLinkService(IDrawingNavigationService drawingNavigationService,
                                      IFeatureService featureService)
        {
            _drawingNavigationService = drawingNavigationService;
            _featureService = featureService;

            // Built once with fixed arguments, so CanHandleUrl and navigation test URLs against
            // the same rules.
            _teamUrlParser = new TeamUrlParser("drawing-mgmt", WorkItemEntityType.Drawing, "register");
        }

        public bool CanHandleUrl(string url)
        {
            // Unescaping here matches NavigateToTeamUrl, so a URL this method accepts will also
            // parse there.
            var unescapedUrl = System.Uri.UnescapeDataString(url);

            var projectItemIdentifier = new ProjectItemIdentifier();
            var projectIdentifier = new ProjectIdentifier();

            if (_teamUrlParser.TryParseDrawing(unescapedUrl, out projectItemIdentifier))
                return true;

            if (_teamUrlParser.TryParseDrawingLink(unescapedUrl, out projectIdentifier))
                return true;

            return false;
        }

        public Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, bool navigateFromRelated = false)
        {
            // Passing null for the confirmation means navigation goes ahead without asking.
            return NavigateToTeamUrl(url, prismNavigationService, null, navigateFromRelated);
        }

        public async Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false)
        {
            var unescapedUrl = System.Uri.UnescapeDataString(url);

            await DrawingList_NavigateToTeamUrl(unescapedUrl, prismNavigationService, confirmDeepLink, navigateFromRelated);
        }

        private async Task DrawingList_NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false)
        {
            // With no callback, navigation proceeds. With one, a false answer from
            // CanDeepLinkNavigateAsync sets cancelNavigation to true and nothing is opened.
            var cancelNavigation = confirmDeepLink != null;
            if (cancelNavigation)
                cancelNavigation = !await confirmDeepLink.CanDeepLinkNavigateAsync();

            if (!cancelNavigation)
            {
                var projectItemIdentifier = new ProjectItemIdentifier();
                if (_teamUrlParser.TryParseDrawing(url, out projectItemIdentifier))
                {
                    _drawingNavigationService.PrismNavigationService = prismNavigationService;

                    // The markup flag is looked up for the parsed item's enterprise and passed to
                    // the PDF viewer.
                    var pdMarkupEnabled = await _featureService?.IsFeatureEnabled(projectItemIdentifier.EnterpriseId, "DrawingMarkupEnabled");
                    await _drawingNavigationService.PushDrawingPdfViewerPage(projectItemIdentifier, pdMarkupEnabled);
                }
                else
                {
                    var projectIdentifier = new ProjectIdentifier();
                    // If neither form parses, the method returns without navigating.
                    if (_teamUrlParser.TryParseDrawingLink(url, out projectIdentifier))
                    {
                        _drawingNavigationService.PrismNavigationService = prismNavigationService;

                        await _drawingNavigationService.ResetToDrawingExplorerPage(projectIdentifier, true);
                    }
                }
            }
        }

    }
}
