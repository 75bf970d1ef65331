/*
 * Routes submittal deep-link URLs to app navigation. The URL is unescaped, then a parser
 * configured for submittal URLs decides whether it names a project's submittal list or a single
 * submittal. List links set the current project, may ask a confirmer, then reset navigation to
 * that project's submittal list. Item links push the submittal details page. The caller's Prism
 * navigation service is assigned to the shared submittal navigation service just before it
 * navigates.
 */
using System;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.DeepLink;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Prism.Navigation;
using Field.Mobile.Common.Sync;
using Field.DTOs.Enums;

namespace Field.Mobile.SubmittalModule.Services
{
	public class SubmittalDeepLinkService : IDeepLinkService
	{
		readonly ISubmittalNavigationService _submittalNavigationService;
		readonly TeamUrlParser _teamUrlParser;

		public SubmittalDeepLinkService(ISubmittalNavigationService submittalNavigationService)
		{
			_submittalNavigationService = submittalNavigationService;
			_teamUrlParser = new TeamUrlParser("submittals", WorkItemEntityType.Submittal, "register");
		}

		#region Submittal Navigation
		public bool CanHandleUrl(string url)
		{
			var unescapedUrl = Uri.UnescapeDataString(url);

			// The parsed identifiers are discarded; only whether either URL form matches decides
			// the result.
			return _teamUrlParser.TryParseItem(unescapedUrl, out ProjectItemIdentifier itemIdentifier) ||
				_teamUrlParser.TryParseList(unescapedUrl, out ProjectIdentifier listIdentifier);
		}

		public Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, bool navigateFromRelated = false)
			=> NavigateToTeamUrl(url, prismNavigationService, null, navigateFromRelated);

		public async Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false)
		{
			var unescapedUrl = Uri.UnescapeDataString(url);

			await SubmittalList_NavigateToTeamUrl(unescapedUrl, prismNavigationService, confirmDeepLink);
		}

		async Task SubmittalList_NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink)
		{
			// The list form is tried first. Any other URL falls through to item parsing, and a URL
			// matching neither form does nothing.
			if (_teamUrlParser.TryParseList(url, out ProjectIdentifier listProjectIdentifier))
			{
				// The current project is set even when the confirmer later declines navigation.
				await _submittalNavigationService.SetCurrentProject(listProjectIdentifier);

				// A null confirmer means navigation proceeds without asking.
				var confirmNavigation = confirmDeepLink == null || await confirmDeepLink.CanDeepLinkNavigateAsync();

				if (confirmNavigation)
				{
				    _submittalNavigationService.PrismNavigationService = prismNavigationService;

					await _submittalNavigationService.ResetToProjectSubmittalList(listProjectIdentifier);
				}
			}
			else
			{
				await Submittal_NavigateToTeamUrl(url, prismNavigationService);
			}
		}

		async Task Submittal_NavigateToTeamUrl(string url, INavigationService prismNavigationService)
		{
			if (_teamUrlParser.TryParseItem(url, out ProjectItemIdentifier submittalIdentifier))
			{
			    _submittalNavigationService.PrismNavigationService = prismNavigationService;

			    // Opens details as a full modal deep link, keeps the current page, and hides
			    // next/previous buttons.
			    await _submittalNavigationService.PushSubmittalDetails(submittalIdentifier, true, true, false, false);
			}
		}
		#endregion Submittal Navigation
	}
}
