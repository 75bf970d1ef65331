/*
 * Opens RFI-module pages through Prism while mirroring each move in the inherited
 * _navigationStack. Each method builds NavigationParameters from identifiers and flags, records a
 * NavigationStackItem, then awaits PrismNavigationService.NavigateAsync. Where removeCurrentPage
 * applies, the Prism path gets a "../" prefix and the top stack entry is popped, so the new page
 * replaces the current one in both places. PrismNavigationService must be assigned before any
 * method runs, as RfiDeepLinkService does.
 */
using Field.Models;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.RfiModule.Services.Interfaces;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Field.Mobile.RfiModule.Services
{
    public class RfiNavigationService : TeamNavigationService, IRfiNavigationService
    {
        public RfiNavigationService(IEventAggregator eventAggregator, IRuntimePlatformService runtimePlatformService)
            : base(eventAggregator, runtimePlatformService)
        {
        }

        public async Task ResetToProjectRfiList(ProjectIdentifier projectIdentifier, bool resetToRoot = true)
        {
            // Only this method tolerates a missing stack; the Push methods use _navigationStack
            // without a null check.
            if (_navigationStack is null)
            {
                return;
            }

            // Returning early when the split view or log for this project is already showing
            // avoids pushing a duplicate page.
            if (IsNavigationStackAtDesiredPage(projectIdentifier, "RfiSplitView", "RfiLog"))
            {
                return;
            }

            var navParams = new NavigationParameters().AddProjectIdentifierParameters(projectIdentifier);

            // The page name is appended directly to the root path returned here.
            var viewUri = GetRootNav(resetToRoot, ProjectNavigationItem.RFIs);

            // Master-detail layouts get the split view, others the log page; the stack entry is
            // pushed before NavigateAsync is awaited.
            if (_usingMasterDetail)
            {
                viewUri += "RfiSplitView";
                _navigationStack.Push(new NavigationStackItem("RfiSplitView", navParams));
            }
            else
            {
                viewUri += "RfiLog";
                _navigationStack.Push(new NavigationStackItem("RfiLog", navParams));
            }


            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        public async Task PushRfiDetails(ProjectItemIdentifier rfiIdentifier, bool isFullModal = false, bool isDeepLink = false, bool removeCurrentPage = false, bool ShowNextPrevious = false, bool navigateFromRelated = false)
        {
            // Each optional flag adds its key only when true, so a false flag leaves no key at
            // all, unlike PushCreateEditFormModal, which always adds its two booleans.
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(rfiIdentifier);

            if (isFullModal)
            {
                navigationParameters.Add(NavParams.IsFullModal, true);
            }

            if (isDeepLink)
            {
                navigationParameters.Add(NavParams.IsDeepLink, true);
            }

            if (ShowNextPrevious)
            {
                navigationParameters.Add("CanViewNextPrevious", true);
            }

            if (navigateFromRelated)
            {
                // navigateFromRelated travels under the same "RelateFromDrawings" key that
                // PushCreateEditFormModal uses for relateFromDrawing.
                navigationParameters.Add("RelateFromDrawings", true);
            }

            var view = "RfiDetail";

            // Example: removeCurrentPage true turns "RfiDetail" into "../RfiDetail" and pops the
            // top stack entry if one exists, so the detail page replaces the current page.
            if (removeCurrentPage)
            {
                view = view.Insert(0, "../");
                if (_navigationStack.Any())
                {
                    _navigationStack.Pop();
                }
            }

            // The stack records the plain "RfiDetail" name, not the prefixed path.
            _navigationStack.Push(new NavigationStackItem("RfiDetail", navigationParameters));

            if (removeCurrentPage)
            { 
                // The replacing navigation passes two extra arguments that the plain push below
                // leaves at their defaults.
                await PrismNavigationService.NavigateAsync(view, navigationParameters, null, false);
            }
            else
            {
                await PrismNavigationService.NavigateAsync(view, navigationParameters);
            }
        }

        public async Task PushUnsentItemsList()
        {
            _navigationStack.Push(new NavigationStackItem("UnsentItems"));

            // Opened as a modal through the shared UseModalNavigation parameters, with no
            // identifier parameters.
            await PrismNavigationService.NavigateAsync("UnsentItems", NavigationParametersExtensions.UseModalNavigation);
        }

        public async Task PushCreateEditFormModal(ProjectItemIdentifier rfiIdentifier, CreateEditMode displayMode = CreateEditMode.Create, bool removeCurrentPage = false, bool autoNavigateAfterCreate = false, bool relateFromDrawing = false, bool isFullModal = false)
        {
            var navigationParameters = new NavigationParameters()
                .AddProjectItemIdentifierParameters(rfiIdentifier);
            // Both flags are always added, so a false value is explicit here.
            navigationParameters.Add("ShouldAutoNavigate", autoNavigateAfterCreate);
            navigationParameters.Add("RelateFromDrawings", relateFromDrawing);

            if (isFullModal)
            {
                navigationParameters.Add(NavParams.IsFullModal, true);
            }

            // to keep formmode param readability same as current ProjFormMode usage
            if (displayMode == CreateEditMode.Edit)
            {
                navigationParameters.Add("EditMode", true);
            }

            // to keep draft form mode consistent with ProjFormMode usage
            if (displayMode == CreateEditMode.EditDraft)
            {
                navigationParameters.Add("DraftMode", true);
            }

            var path = "CreateEdit";

            // A full modal never replaces the current page: with isFullModal true the path stays
            // "CreateEdit" and nothing is popped, whatever removeCurrentPage says.
            if (removeCurrentPage && !isFullModal)
            {
                path = path.Insert(0, "../");
                if (_navigationStack.Any())
                {
                    _navigationStack.Pop(); // next detail page will become the new parent, therefore nav stack needs to be adjusted
                }
            }

            _navigationStack.Push(new NavigationStackItem("CreateEdit", navigationParameters));

            await PrismNavigationService.NavigateAsync(path, navigationParameters);
        }

        public async Task PushForwardRfiPage(ProjectItemIdentifier rfiIdentifier)
        {
            var navParams = new NavigationParameters().AddProjectItemIdentifierParameters(rfiIdentifier);

            // ForwardRfi and AddResponse follow the same pattern: push the stack entry, then
            // navigate with AddModalNav applied.
            _navigationStack.Push(new NavigationStackItem("ForwardRfi", navParams));

            await PrismNavigationService.NavigateAsync("ForwardRfi", navParams.AddModalNav(), true);
        }

        public async Task PushAddResponsePage(ProjectItemIdentifier rfiIdentifier)
        {
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(rfiIdentifier);

            _navigationStack.Push(new NavigationStackItem("AddResponse", navigationParameters));

            await PrismNavigationService.NavigateAsync("AddResponse", navigationParameters.AddModalNav(), true);
        }

        public async Task PushRfiFilters(ProjectIdentifier projectIdentifier)
        {
            var navParams = new NavigationParameters().AddProjectIdentifierParameters(projectIdentifier);

            _navigationStack.Push(new NavigationStackItem("RfiFilters", navParams));

            await PrismNavigationService.NavigateAsync("RfiFilters", navParams, true);
        }

        public async Task PushRfiStateSelection(List<WorkflowState> currentSelections)
        {
            // Only the selected states are passed, under "SelectedStates", with no project or item
            // identifier.
            var navParams = new NavigationParameters() { { "SelectedStates", currentSelections } };

            _navigationStack.Push(new NavigationStackItem("RfiStateSelection", navParams));

            await PrismNavigationService.NavigateAsync("RfiStateSelection", navParams);
        }

        public async Task PushRfiCarouselPage(ProjectItemIdentifier projectItemIdentifier, string searchTextFilter, bool removeCurrentPage = false)
        {
            // The entity type is added separately, and the filter is added only when the search
            // text is non-empty.
            var navParams = new NavigationParameters() { { "ItemEntityType", projectItemIdentifier.ItemEntityType } };

            navParams.AddParameterIf(!searchTextFilter.IsNullOrEmpty(), "Filter", searchTextFilter);

            navParams.AddProjectItemIdentifierParameters(projectItemIdentifier);

            var view = "RfiCarouselPage";

            if (removeCurrentPage)
            {
                view = view.Insert(0, "../");
                if (_navigationStack.Any())
                {
                    _navigationStack.Pop(); // replace instead of push
                }
            }

            // Unlike PushRfiDetails, the stack records the possibly prefixed name, e.g.
            // "../RfiCarouselPage" when replacing.
            _navigationStack.Push(new NavigationStackItem(view, navParams));

            await PrismNavigationService.NavigateAsync(view, navParams);
        }
    }
}
