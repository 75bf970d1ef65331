/*
 * Turns form deep-link URLs into in-app navigation. Each URL is percent-decoded and matched first
 * as a single form instance and then as a project's form list. A form instance opens the form
 * detail page, a list URL selects the project and resets to the form list, and anything else shows
 * an error snackbar. Both navigating paths hand the caller's Prism navigation service to the
 * shared form navigation service before it navigates.
 */
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Strings;
using Prism.Navigation;
using Field.Mobile.Common.Services.DeepLink;

namespace Field.Mobile.FormModule.Services
{
    public class FormDeepLinkService : IDeepLinkService
    {
        private readonly IFormNavigationService _formNavigationService;
        private readonly IDialogService _dialogService;
        private readonly TeamUrlParser _teamUrlParser;
        
        public FormDeepLinkService(IFormNavigationService formNavigationService, IDialogService dialogService)
        {
            _formNavigationService = formNavigationService;
			_dialogService = dialogService;
	        _teamUrlParser = new TeamUrlParser("forms", WorkItemEntityType.ProjectForm, string.Empty);
		}

		public bool CanHandleUrl(string url)
		{
			// Decoding here and in NavigateToTeamUrl keeps the two in agreement, so a URL accepted
			// by this check takes the same branch there. UnescapeDataString throws on a null url.
			string urlUnescaped = System.Uri.UnescapeDataString(url);
			return _teamUrlParser.TryParseFormInstance(urlUnescaped, out _) ||
			_teamUrlParser.TryParseListWithoutSuffix(urlUnescaped, out _);
		}
        
		public Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, bool navigateFromRelated = false) {
            // Passes no confirmation callback, so a list link always navigates.
            return NavigateToTeamUrl(url, prismNavigationService, null, false);
        }
        public async Task NavigateToTeamUrl(string url, INavigationService prismNavigationService, IConfirmDeepLinkNavigationAsync confirmDeepLink, bool navigateFromRelated = false)
		{
			string urlUnescaped = System.Uri.UnescapeDataString(url);
            // The form-instance pattern is tried first, so a URL matching both patterns opens the
            // detail page. This branch never consults confirmDeepLink.
            if (_teamUrlParser.TryParseFormInstance(urlUnescaped, out ProjectItemIdentifier formIdentifier))
            {
                await NavigateToFormDetail(urlUnescaped, prismNavigationService);
            }
            else if (_teamUrlParser.TryParseListWithoutSuffix(urlUnescaped, out ProjectIdentifier projectIdentifier))
			{
                // The project is set before asking for confirmation, so it stays selected even if
                // the user declines.
                await _formNavigationService.SetCurrentProject(projectIdentifier);
                bool allowDeepLink = confirmDeepLink == null || await confirmDeepLink.CanDeepLinkNavigateAsync();

                if (allowDeepLink) {
                    _formNavigationService.PrismNavigationService = prismNavigationService;
                    await _formNavigationService.ResetToFormList(projectIdentifier);
                }
            }
			else
			{
				await _dialogService.DisplaySnackbar(FieldLocalization.DeepLinkError);
			}
        }

        private async Task NavigateToFormDetail(string url, INavigationService prismNavigationService)
        {
            if (_teamUrlParser.TryParseFormInstance(url, out var formIdentifier))
			{
				_formNavigationService.PrismNavigationService = prismNavigationService;
                await _formNavigationService.PushFormInstanceDetail(formIdentifier, true);
            }
        }
    }
}
