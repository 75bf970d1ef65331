/*
 * Handles issue-module navigation on top of the team navigation base. Each method builds Prism
 * navigation parameters from a project or item identifier plus page-specific keys. It records a
 * NavigationStackItem on the inherited _navigationStack and then navigates through
 * PrismNavigationService, which must be assigned first. When the current page is to be replaced,
 * the path gets a "../" prefix and the top stack entry is popped, so the local stack keeps its
 * depth. ResetToProjectIssuesList instead builds a root-based URI and skips navigation when the
 * stack already shows the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.IssueModule.Enums;
using Field.Mobile.IssueModule.Services.Interfaces;
using Prism.Events;
using Prism.Navigation;
using Field.Models.Enums;

namespace Field.Mobile.IssueModule.Services
{
    public class IssueNavigationService : TeamNavigationService, IIssueNavigationService
	{
		public IssueNavigationService(IEventAggregator eventAggregator, IRuntimePlatformService runtimePlatformService) : base(eventAggregator, runtimePlatformService){}

		/// <summary>
		/// isDeepLink defaults to true, so in-app callers must pass false to leave the deep-link
		/// flag out. Each flag key is added only when its argument is true.
		/// </summary>
		public async Task PushIssueDetails(ProjectItemIdentifier identifier, bool isFullModal = false, bool isDeepLink = true, bool ShowNextPrevious = false, bool removeCurrentPage = false)
		{
			var navParams = new NavigationParameters().AddProjectItemIdentifierParameters(identifier);

			if (isFullModal)
			{
                navParams.Add(NavParams.IsFullModal, true);
			}

			if (isDeepLink)
            {
				navParams.Add(NavParams.IsDeepLink, true);
			}

			if (ShowNextPrevious)
			{
				navParams.Add("CanViewNextPrevious", true);
			}

			var path = "IssueDetail";


			if (removeCurrentPage)
			{
				// With removeCurrentPage the path becomes "../IssueDetail". Prism then replaces
				// the current page, and popping one entry before the push below leaves a non-empty
				// stack at the same depth.
				path = path.Insert(0, "../");
				if (_navigationStack.Any())
				{
					_navigationStack.Pop();
				}
			}

			_navigationStack.Push(new NavigationStackItem("IssueDetail", navParams));

			await PrismNavigationService.NavigateAsync(path, navParams);
		}

		public async Task PushCreateEdit(ProjectItemIdentifier identifier, CreateEditMode mode, bool removeCurrentPage, bool autoNavigateAfterCreate = false, bool relateFromDrawing = false, bool isFullModal = false)
		{
			var navParams = new NavigationParameters().AddProjectItemIdentifierParameters(identifier);

			navParams.Add("CreateEditMode", mode);
			navParams.Add("ShouldAutoNavigate", autoNavigateAfterCreate);
			navParams.Add("RelateFromDrawings", relateFromDrawing);

			if(isFullModal)
			{
				navParams.Add(NavParams.IsFullModal, true);
			}

			var path = "CreateEditIssue";

			// In full-modal mode, removeCurrentPage is ignored: the current page is neither
			// replaced nor popped from the stack.
			if (removeCurrentPage && !isFullModal)
			{
				path = path.Insert(0, "../");
				if (_navigationStack.Any())
				{
					_navigationStack.Pop();
				}
			}

			_navigationStack.Push(new NavigationStackItem("CreateEditIssue", navParams));

			await PrismNavigationService.NavigateAsync(path, navParams);
		}


        public async Task PushWorkflowActionPage(ProjectItemIdentifier identifier, IssueStateChangeAction issueStateChangeAction)
        {
            var navParams = new NavigationParameters();
            navParams.AddProjectItemIdentifierParameters(identifier);

            navParams.Add("WorkflowAction", issueStateChangeAction);
				
			_navigationStack.Push(new NavigationStackItem("WorkflowActionPage", navParams));
			await PrismNavigationService.NavigateAsync("WorkflowActionPage", navParams);
        }

        public async Task ResetToProjectIssuesList(ProjectIdentifier projectIdentifier, bool resetToRoot = true)
		{
			// With no stack, the method returns without navigating.
			if (_navigationStack == null) return;

			var desiredPages = new[] { "IssueSplitView", "IssueList" };
			// If the inherited check, given this project and both page names, reports a match,
			// nothing is pushed and no navigation happens.
			if (IsNavigationStackAtDesiredPage(projectIdentifier, desiredPages))
			{
				return;
			}

			var navParams = new NavigationParameters().AddProjectIdentifierParameters(projectIdentifier);

			// The root part comes from the base class, with resetToRoot and the Issues item; the
			// page name is appended to it below.
			var viewUri = GetRootNav(resetToRoot, ProjectNavigationItem.Issues);

			// The master-detail layout uses the split view and any other layout uses the plain
			// list. Exactly one of the two is pushed and navigated to.
			if (_usingMasterDetail)
			{
				viewUri += "IssueSplitView";
				_navigationStack.Push(new NavigationStackItem("IssueSplitView", navParams));
			}
			else
			{
				viewUri += "IssueList";
				_navigationStack.Push(new NavigationStackItem("IssueList", navParams));
			}

			await PrismNavigationService.NavigateAsync(viewUri, navParams);
		}


        public async Task PushIssueFilters(ProjectIdentifier projectIdentifier)
        {
			var navParams = new NavigationParameters().AddProjectIdentifierParameters(projectIdentifier);

			_navigationStack.Push(new NavigationStackItem("IssueFilters", navParams));

            // The two extra arguments select modal and animated navigation in Prism's
            // NavigateAsync overload.
            await PrismNavigationService.NavigateAsync("IssueFilters", navParams, true, true);
        }

		public async Task PushIssueStateSelection(List<IssueState> currentSelections)
		{
			var navParams = new NavigationParameters();
            // The caller's list is passed under "SelectedStates" without being copied here.
            navParams.Add("SelectedStates", currentSelections );

            _navigationStack.Push(new NavigationStackItem("IssueStateSelection", navParams));

			await PrismNavigationService.NavigateAsync("IssueStateSelection", navParams);
		}


        public async Task PushIssueCarouselPage(ProjectItemIdentifier projectItemIdentifier, string searchTextFilter, bool removeCurrentPage = false)
		{
            var navParams = new NavigationParameters();
            // The entity type is added under its own key, alongside the identifier parameters.
            navParams.Add("ItemEntityType", projectItemIdentifier.ItemEntityType);
            navParams.AddProjectItemIdentifierParameters(projectItemIdentifier);
            // The filter key is added only for non-empty text, so a null or empty filter sends
            // nothing.
            navParams.AddParameterIf(!searchTextFilter.IsNullOrEmpty(), "Filter", searchTextFilter);

			string view = "IssueCarouselPage";

            if (removeCurrentPage)
            {
                view = view.Insert(0, "../");
                if (_navigationStack.Any())
                {
                    _navigationStack.Pop();
                }
            }

			// Here the stack entry uses the name as navigated, which includes "../" when the
			// current page is being replaced.
			_navigationStack.Push(new NavigationStackItem(view, navParams));

			await PrismNavigationService.NavigateAsync(view, navParams);
        }
    }
}
