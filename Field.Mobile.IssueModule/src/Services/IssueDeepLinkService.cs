/*
 * Turns issue team URLs into in-app navigation. The URL is unescaped and tried first as a project
 * issue-list link, then as a single-issue link. A list link sets the current project, may ask a
 * confirmer, and then resets navigation to that project's issue list. An item link opens the issue
 * details as a full modal. Before each navigation, the caller's Prism navigation service is
 * assigned to the shared issue navigation service, because that service navigates through it.
 */
using Field.Mobile.Common.Services.DeepLink;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.IssueModule.Services.Interfaces;
using Prism.Navigation;
using System.Threading.Tasks;

namespace Field.Mobile.IssueModule.Services
{
	public class IssueDeepLinkService : IDeepLinkService
    {
        private readonly IIssueNavigationService _issueNavigationService;
        private readonly TeamUrlParser _teamUrlParser;

		public IssueDeepLinkService(IIssueNavigationService issueNavigationService)
		{
            _issueNavigationService = issueNavigationService;
            // One parser, fixed to the issue entity type, recognises both list and item URLs, so
            // the two checks here always agree with the ones used during navigation.
            _teamUrlParser = new TeamUrlParser("pmissues", Field.DTOs.Enums.WorkItemEntityType.Issue, "register");
        }

        public bool CanHandleUrl(string url)
        {
            // URLs are unescaped before parsing, as in NavigateToTeamUrl, so the check and the
            // later navigation see the same percent-decoded text.
            string unescapedUrl = System.Uri.UnescapeDataString(url);
            return _teamUrlParser.TryParseItem(unescapedUrl, out _) || _teamUrlParser.TryParseList(unescapedUrl, out _);
        }

        public Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, bool navigateFromRelated = false)
        {
			// Passing a null confirmer means list links navigate with no confirmation step.
			return NavigateToTeamUrl(url, prismNavigationService, null, navigateFromRelated);
        }

		public async Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false)
		{
			string unescapedUrl = System.Uri.UnescapeDataString(url);
			
			await IssueList_NavigateToTeamUrl(unescapedUrl, prismNavigationService, confirmDeepLink);
        }

		private async Task IssueList_NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink)
		{
			// The list form is tested first, so a URL that matches both forms is handled as a list
			// link.
			if(_teamUrlParser.TryParseList(url, out var projectIdentifier))
            {
				// Set the ProjectId, as this is used later to navigate to specific issues.
				await _issueNavigationService.SetCurrentProject(projectIdentifier).ConfigureAwait(false);

				// If the confirmer declines, the method returns after the current project has been
				// set but before any page change.
				if (confirmDeepLink != null
					&& !await confirmDeepLink.CanDeepLinkNavigateAsync().ConfigureAwait(false))
				{
					return;
				}

				_issueNavigationService.PrismNavigationService = prismNavigationService;

				await _issueNavigationService.ResetToProjectIssuesList(projectIdentifier).ConfigureAwait(false);
			}
			else
			{
				await Issue_NavigateToTeamUrl(url, prismNavigationService).ConfigureAwait(false);
			}
		}

        private async Task Issue_NavigateToTeamUrl(string url, INavigationService prismNavigationService)
        {
            // A URL matching neither form falls through with no navigation and no error.
            if (_teamUrlParser.TryParseItem(url, out var itemIdentifier))
            {
                _issueNavigationService.PrismNavigationService = prismNavigationService;
                // The push is not awaited, so this method can return before the detail page
                // appears.
                _issueNavigationService.PushIssueDetails(itemIdentifier, true).Forget();
            }
        }
    }
}
