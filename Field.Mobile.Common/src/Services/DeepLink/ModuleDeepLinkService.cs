/*
 * Routes a team URL to the first deep-link handler from any hosted module that claims it. If no
 * handler claims it, an absolute URL is passed to the launcher to be opened externally. Because
 * CanHandleUrl always answers true, this service serves as the catch-all handler when no other
 * handler matches.
 */
using Field.Mobile.Common.Services.Interfaces;
using Prism.Navigation;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.DeepLink
{
    public class ModuleDeepLinkService : IDeepLinkService
    {
        private readonly IHostedModuleService _hostedModuleService;
        private readonly ILauncherService _launcherService;

        public ModuleDeepLinkService(IHostedModuleService hostedModuleService, ILauncherService launcherService)
        {
            _hostedModuleService = hostedModuleService;
            _launcherService = launcherService;
        }

        public bool CanHandleUrl(string url)
        {
            // This is a catch all, if nothing else handles it, we'll try to open it in an external browser
            return true;
        }

        public Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, bool navigateFromRelated = false)
        {
            return NavigateToTeamUrl(url, prismNavigationService, null, navigateFromRelated);
        }

        public async Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false)
        {
            // Get our in deep link service for this team url
            var deepLinkHandlers = _hostedModuleService.GetModuleItems().SelectMany(m => m.GetDeepLinkServices());
            // Handlers are enumerated lazily in module order. FirstOrDefault stops at the first
            // one whose CanHandleUrl returns true, so handlers from earlier modules take
            // precedence and later ones are never queried.
            var designatedHandler = deepLinkHandlers.FirstOrDefault(h => h.CanHandleUrl(url));

            if (designatedHandler != null)
            {
                // When a confirmation callback is supplied, navigateFromRelated is not forwarded,
                // so the handler gets its default of false. The three-argument overload passes
                // null here and so always takes the else branch.
                if (confirmDeepLink != null)
                {
                    await designatedHandler.NavigateToTeamUrl(url, prismNavigationService, confirmDeepLink);
                }
                else
                {
                    await designatedHandler.NavigateToTeamUrl(url, prismNavigationService, navigateFromRelated);
                }
            }
            else
            {
                // Let's try to open in browser
                if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
                {
                    // Relative or malformed URLs fail TryCreate and are skipped without an
                    // exception, so the caller sees a completed task with nothing opened.
                    await _launcherService.TryOpenAsync(uri);
                }
            }
        }
    }
}
