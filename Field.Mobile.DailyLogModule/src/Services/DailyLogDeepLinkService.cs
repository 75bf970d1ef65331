/*
 * Routes daily log deep-link URLs to in-app navigation. A TeamUrlParser set up for the "dailylogs"
 * segment decides whether a URL names a list or a single item. List URLs set the current project
 * and, after an optional confirmation, reset to the daily log page. Item URLs push the detail
 * page. URLs are unescaped before parsing, both when checking and when navigating.
 */
using System;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.DeepLink;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.DailyLogModule.ViewModels;
using Field.Strings;
using Prism.Navigation;
using Unity;

namespace Field.Mobile.DailyLogModule.Services
{
    public class DailyLogDeepLinkService : IDeepLinkService
    {
        private readonly IDailyLogNavigationService _dailyLogNavigationService;
        private readonly TeamUrlParser _teamUrlParser;

        public DailyLogDeepLinkService(IDailyLogNavigationService dailyLogNavigationService)
        {
            _dailyLogNavigationService = dailyLogNavigationService;
            _teamUrlParser = new TeamUrlParser("dailylogs", WorkItemEntityType.DailyLog, "calendar");
        }

        public bool CanHandleUrl(string url)
        {
            var unescapedUrl = Uri.UnescapeDataString(url);

            // A URL is accepted if it parses as either an item or a list; the parsed values are
            // thrown away.
            return _teamUrlParser.TryParseItem(unescapedUrl, out var _) ||
                   _teamUrlParser.TryParseList(unescapedUrl, out var __);
        }

        public Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, bool navigateFromRelated = false)
        {
            // No confirmation object is passed, and the list path treats that as approval.
            return NavigateToTeamUrl(url, prismNavigationService, null, navigateFromRelated);
        }

        public async Task NavigateToTeamUrl(string url, INavigationService prismNavigationService,
            IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false)
        {
            var unescapedUrl = Uri.UnescapeDataString(url);
            
            await DailyLogList_NavigateToTeamUrl(unescapedUrl, prismNavigationService, confirmDeepLink);
        }
        
        private async Task DailyLogList_NavigateToTeamUrl(string url,
            INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink)
        {
            // List parsing is tried first. Only a URL that fails it is tried as an item, and a URL
            // that fails both does nothing.
            if (_teamUrlParser.TryParseList(url, out var list))
            {
                // The project is set before confirmation, so it changes even when the navigation
                // is then declined.
                await _dailyLogNavigationService.SetCurrentProject(list);
                // With no confirmer, the short-circuit skips the async check and navigation goes
                // ahead.
                var confirmDeepLinkResult = confirmDeepLink == null || await confirmDeepLink.CanDeepLinkNavigateAsync();
                if (confirmDeepLinkResult)
                {
                    _dailyLogNavigationService.PrismNavigationService = prismNavigationService;
                    await _dailyLogNavigationService.ResetToDailyLogPage(list, true);
                }
            }
            else
            {
                await DailyLog_NavigateToTeamUrl(url, prismNavigationService);
            }
        }
        
        private async Task DailyLog_NavigateToTeamUrl(string url, INavigationService prismNavigationService)
        {
            if (_teamUrlParser.TryParseItem(url, out var item))
            {
                // The caller's Prism navigation service is assigned before each push, so the
                // detail page opens on that stack.
                _dailyLogNavigationService.PrismNavigationService = prismNavigationService;
                await _dailyLogNavigationService.PushDailyLogDetailPage(item, false, false);
            }
        }
    }
}
