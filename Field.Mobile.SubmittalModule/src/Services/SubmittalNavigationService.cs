using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar;
using Prism.Events;
using Prism.Navigation;
using Field.Models;

namespace Field.Mobile.SubmittalModule.Services
{
	/// <summary>
	/// Every push also records a NavigationStackItem on _navigationStack so the service keeps its
	/// own record of visited screens alongside Prism's.
	/// </summary>
	public class SubmittalNavigationService: TeamNavigationService, ISubmittalNavigationService
	{
		public SubmittalNavigationService(IEventAggregator eventAggregator, IRuntimePlatformService runtimePlatformService)
			:base(eventAggregator, runtimePlatformService)
		{
		}

		/// <summary>
		/// Used to navigate to the View. Any operations needed to be done before navigation occurs
		/// </summary>
		/// <param name="identifier">Identifier.</param>
		/// <param name="isFullModal">Is full modal (must set PrismApplication.NavigationService to Non-modal navigation service to take effect!</param>
		/// <param name="isDeepLink">If this is setup for a deep link.</param>
		/// <param name="removeCurrentPage">For Android to replace current page or not</param>
        /// <param name="ShowNextPrevious">Show Next and previous buttons on detail page</param>
		public async Task PushSubmittalDetails(ProjectItemIdentifier identifier, bool isFullModal = false, bool isDeepLink = true, bool removeCurrentPage = false, bool ShowNextPrevious = false)
		{
			var navParams = new NavigationParameters()
				.AddProjectItemIdentifierParameters(identifier)
				.AddParameterIf(isFullModal, NavParams.IsFullModal, true)
				.AddParameterIf(isDeepLink, NavParams.IsDeepLink, true);

			navParams.AddParameterIf(ShowNextPrevious, "CanViewNextPrevious", true);

			var view = "SubmittalDetail";
			// Replacing the current page: the "../" prefix makes Prism go back one level before
			// pushing, and the matching record is popped so the stack stays in step. An empty
			// stack is left as is rather than popped.
			if (removeCurrentPage)
			{
				view = view.Insert(0, "../");
				if (_navigationStack.Any())
				{
					_navigationStack.Pop();
				}
			}

			// The recorded item keeps the "../" prefix when replacing, unlike
			// PushSubmittalCarouselPage's callers may expect from PushCreateEditFormModal, which
			// records the bare name.
			_navigationStack.Push(new NavigationStackItem(view, navParams));

			if (removeCurrentPage)
			{
			    // When replacing the page, the transition is requested without animation.
			    await PrismNavigationService.NavigateAsync(view, navParams, null, false);
			}
			else
			{
			    await PrismNavigationService.NavigateAsync(view, navParams);
			}
		}

		/// <summary>
		/// Navigates to the created submittalCreate view, hooks up for when new submittals are created, will update list of submittals with new submittal
		/// </summary>
		/// <param name="submittalIdentifier">The project identification object</param>
		/// <param name="displayMode">Display mode, edit, add, or draft</param>
		/// <param name="removeCurrentPage">True to remove the previous page and push this page, false to not remove previous page</param>
		/// <param name="autoNavigateAfterCreate">True if after successful save should navigate to newly created submittal</param>
		/// <returns>Empty task for awaiting</returns>
		public async Task PushCreateEditFormModal(ProjectItemIdentifier submittalIdentifier,
			CreateEditMode displayMode = CreateEditMode.Create, bool removeCurrentPage = false, bool autoNavigateAfterCreate = false, bool relateFromDrawing=false, bool isFullModal = false)
        {
            var navigationParameters = new NavigationParameters()
                .AddProjectItemIdentifierParameters(submittalIdentifier);

            // These two flags are always sent, true or false, so the form can read them without
            // checking for presence.
            navigationParameters.Add("ShouldAutoNavigate", autoNavigateAfterCreate);
            navigationParameters.Add("RelateFromDrawings", relateFromDrawing);

            if (isFullModal)
            {
                navigationParameters.Add(NavParams.IsFullModal, true);
            }

            if (displayMode == CreateEditMode.Edit)
			{
				navigationParameters.Add("EditMode", true);
			}

			if (displayMode == CreateEditMode.EditDraft)
			{
				navigationParameters.Add("DraftMode", true);
			}

            var path = "SubmittalCreateEdit";

			// A full modal never replaces the current page, even when removeCurrentPage is true.
			if (removeCurrentPage && !isFullModal)
			{
				path = path.Insert(0, "../");
				if (_navigationStack.Any())
				{
					_navigationStack.Pop();
				}
			}

			_navigationStack.Push(new NavigationStackItem("SubmittalCreateEdit", navigationParameters));

            await PrismNavigationService.NavigateAsync(path, navigationParameters);
        }

		/// <summary>
		/// Used to navigate to Submittal Filter View
		/// </summary>
		/// <returns>The submittal filters with Prism Await.IsSuccess == false if navigation call fails.</returns>
		/// <param name="projectIdentifier">Project identifier for loading item list.</param>
		public async Task PushSubmittalFilters(ProjectIdentifier projectIdentifier)
		{
			var navParams = new NavigationParameters()
				.AddProjectIdentifierParameters(projectIdentifier);

			_navigationStack.Push(new NavigationStackItem("SubmittalFilters", navParams));
			await PrismNavigationService.NavigateAsync("SubmittalFilters", navParams);
		}

		public async Task ResetToProjectSubmittalList(ProjectIdentifier projectIdentifier, bool resetToRoot = true)
        {
			// With no stack record there is nothing to compare against, and no navigation happens.
			if (_navigationStack == null)
				return;

			// Skips navigation when the record already shows this project's list or split view, so
			// a repeated link does not stack a duplicate page.
			var isAtDesiredPage = IsNavigationStackAtDesiredPage(projectIdentifier,
				"SubmittalSplitView", "SubmittalList");
			if (isAtDesiredPage)
				return;
			
            var navParams = new NavigationParameters()
			    .AddProjectIdentifierParameters(projectIdentifier);

            // GetRootNav builds the leading path; the view name is appended directly, so the
            // returned string must already end where a page name can follow.
            var viewUri = GetRootNav(resetToRoot, ProjectNavigationItem.Submittals);

			// Master-detail layouts use the split view; other layouts use the plain list.
			if (_usingMasterDetail)
			{
				viewUri += "SubmittalSplitView";

				_navigationStack.Push(new NavigationStackItem("SubmittalSplitView", navParams));
			}
			else
			{
			     viewUri += "SubmittalList";

			    _navigationStack.Push(new NavigationStackItem("SubmittalList", navParams));
			}

			await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

		/// <summary>
		/// Pushes the submittal state selection. <see cref="ISubmittalNavigationService.PushSubmittalStateSelection(ProjectIdentifier, List{SubmittalState})"/> for additional parameter details.
		/// </summary>
		/// <returns>The submittal state selection.</returns>
		/// <remarks>Memoryless method.</remarks>
		public async Task PushSubmittalStateSelection(ProjectIdentifier projectIdentifier, List<SubmittalState> currentSelections)
		{
			var navParams = new NavigationParameters()
			    .AddProjectIdentifierParameters(projectIdentifier);
		    // The caller's list object itself is passed as the parameter.
		    navParams.Add("SelectedStates", currentSelections);

		    _navigationStack.Push(new NavigationStackItem("SubmittalStateSelection", navParams));
			await PrismNavigationService.NavigateAsync("SubmittalStateSelection", navParams);
		}

		/// <summary>
		/// Pushes the submittal action page. This will be the view loaded for most actions in the <see cref="SubmittalDetailViewModel"/>.
		/// </summary>
		/// <returns>The submittal action page.</returns>
		/// <param name="projectIdentifier">Project identifier.</param>
		/// <param name="actionBarAction">Action bar action. If null the navigation will fail.</param>
		public async Task PushSubmittalActionPage(ProjectIdentifier projectIdentifier, ISubmittalActionBarAction actionBarAction)
		{
			var navParams = new NavigationParameters()
				.AddProjectIdentifierParameters(projectIdentifier);
            // The action is passed through as given; a null action reaches the page unchecked.
            navParams.Add("ActionBarAction", actionBarAction);

            _navigationStack.Push(new NavigationStackItem("SubmittalActionPage", navParams));
			var test = await PrismNavigationService.NavigateAsync("SubmittalActionPage", navParams);
		}

		public async Task PushSubmittalRevisionListPage(ProjectItemIdentifier projectIdentifier)
		{
			var navParams = new NavigationParameters()
								.AddProjectItemIdentifierParameters(projectIdentifier);
			
			_navigationStack.Push(new NavigationStackItem("SubmittalRevisionList", navParams));

			var test = await PrismNavigationService.NavigateAsync("SubmittalRevisionList", navParams);
		}

		public async Task PushSubmittalCarouselPage(ProjectItemIdentifier projectItemIdentifier, string searchTextFilter, bool removeCurrentPage = false)
		{
            // ItemEntityType is sent as its own key in addition to the identifier parameters. The
            // filter is added only when non-empty, so an empty search sends no "Filter" key.
            var navParams = new NavigationParameters
			{
				{"ItemEntityType", projectItemIdentifier.ItemEntityType }
			}
            .AddProjectItemIdentifierParameters(projectItemIdentifier)
            .AddParameterIf(!searchTextFilter.IsNullOrEmpty(), "Filter", searchTextFilter);

            var view = "SubmittalCarouselPage";
			if (removeCurrentPage)
			{
				view = view.Insert(0, "../");
				if (_navigationStack.Any())
				{
					_navigationStack.Pop();
				}
			}

			_navigationStack.Push(new NavigationStackItem(view, navParams));

			await PrismNavigationService.NavigateAsync(view, navParams);
		}
    }
}
