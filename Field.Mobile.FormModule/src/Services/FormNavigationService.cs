/*
 * Drives Prism navigation for the forms area while keeping the base class's navigation stack in
 * step with it. Every push method builds navigation parameters from a project or project-item
 * identifier, pushes a NavigationStackItem naming the page, and then calls NavigateAsync on
 * PrismNavigationService, which the caller must set beforehand. ResetToFormList instead builds
 * from a root path. It picks the split view or the plain list depending on whether the
 * master-detail layout is in use.
 */
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.FormModule.Services
{
    public class FormNavigationService : TeamNavigationService, IFormNavigationService
    {
        public FormNavigationService(
            IEventAggregator eventAggregator,
            IRuntimePlatformService runtimePlatformService
        ) : base(eventAggregator, runtimePlatformService)
        {
        }

        public async Task PushFormInstanceDetail(ProjectItemIdentifier formIdentifier, bool isFullModal = false, bool isDeepLink = true, bool CreateMode = false, bool removeCurrentPage = false, System.Guid? templateId = null)
        {
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(formIdentifier);

            if (isFullModal)
            {
                navigationParameters.Add(NavParams.IsFullModal, true);
            }

            if(CreateMode)
            {
                // Both create-mode keys are added together; CreateTemplateId is added even when
                // templateId is null.
                navigationParameters.Add("DraftCreateMode", true);
                navigationParameters.Add("CreateTemplateId", templateId);
            }

            var viewUri = "FormDetail";
            if (removeCurrentPage)
            {
				// With removeCurrentPage the URI becomes "../FormDetail", so Prism replaces the
				// current page. The matching local stack entry is popped to match, and the Any
				// check keeps Pop from throwing on an empty stack.
				viewUri = viewUri.Insert(0, "../");
				if (_navigationStack.Any())
				{
					_navigationStack.Pop();
				}
			}

			// The stack item keeps the bare page name, without the "../" prefix.
			_navigationStack.Push(new NavigationStackItem("FormDetail", navigationParameters));
            await PrismNavigationService.NavigateAsync(viewUri, navigationParameters);
        }

        public async Task ResetToFormList(ProjectIdentifier projectIdentifier, bool resetToRoot = true)
        {
            // Returns without navigating when the stack is missing or already shows this project's
            // split view or list.
            if (_navigationStack == null) return;
            if (IsNavigationStackAtDesiredPage(projectIdentifier, "FormSplitView", "FormList")) return;
            var navParams = new NavigationParameters().AddProjectIdentifierParameters(projectIdentifier);
            var viewUri = GetRootNav(resetToRoot, ProjectNavigationItem.Forms);
            if (_usingMasterDetail)
            {
                // The pushed stack item must match the page appended to the URI, so each branch
                // sets both together.
                viewUri += "FormSplitView";
                _navigationStack.Push(new NavigationStackItem("FormSplitView", navParams));
            }
            else
            {
                viewUri += "FormList";
                _navigationStack.Push(new NavigationStackItem("FormList", navParams));
            }

            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        public async Task PushFormFilters(ProjectIdentifier projectIdentifier)
        {
            var navParams = new NavigationParameters().AddProjectIdentifierParameters(projectIdentifier);
            _navigationStack.Push(new NavigationStackItem("FormFilters", navParams));
            // Filters open modally, unlike the other pages pushed here.
            await PrismNavigationService.NavigateAsync("FormFilters", navParams, useModalNavigation: true);
        }

        public async Task PushFormCreatePage(ProjectIdentifier projectIdentifier)
        {
            var navParams = new NavigationParameters().AddProjectIdentifierParameters(projectIdentifier);
            _navigationStack.Push(new NavigationStackItem("CreateForm", navParams));
            await PrismNavigationService.NavigateAsync("CreateForm", navParams);
        }

        public async Task PushFormCarouselPage(ProjectItemIdentifier projectItemIdentifier, string searchTextFilter, bool CreateMode = false, System.Guid? templateId = null)
        {
            var navParams = new NavigationParameters
            {
                { "ItemEntityType", projectItemIdentifier.ItemEntityType }
            };
            // Filter is only sent when searchTextFilter has text. ItemEntityType is always sent
            // along with the identifier parameters.
            navParams.AddParameterIf(!searchTextFilter.IsNullOrEmpty(), "Filter", searchTextFilter);
            navParams.AddProjectItemIdentifierParameters(projectItemIdentifier);

            if(CreateMode)
            {
                navParams.Add("DraftCreateMode", true);
                navParams.Add("CreateTemplateId", templateId);
            }

            var view = "FormCarouselPage";
            _navigationStack.Push(new NavigationStackItem(view, navParams));
            await PrismNavigationService.NavigateAsync(view, navParams);
        }
    }
}
