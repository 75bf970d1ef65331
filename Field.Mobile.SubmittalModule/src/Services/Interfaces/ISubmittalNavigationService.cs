/*
 * Declares the submittal module's page transitions on top of the shared team navigation contract.
 * These cover details, filters, state selection, the action page, the revision list, the
 * create/edit modal and the carousel. Most take a project or project-item identifier that tells
 * the target page what to load.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar;

namespace Field.Mobile.SubmittalModule.Services.Interfaces
{
    public interface ISubmittalNavigationService : ITeamNavigationService
    {
        /// <summary>
        /// Every optional flag defaults to false, so a bare call pushes a normal details page.
        /// </summary>
        Task PushSubmittalDetails(ProjectItemIdentifier identifier, bool isFullModal = false, bool isDeepLink = false, bool removeCurrentPage = false, bool ShowNextPrevious = false);

        Task PushSubmittalFilters(ProjectIdentifier projectIdentifier);

        /// <summary>
        /// resetToRoot is the only flag here that defaults to true.
        /// </summary>
        Task ResetToProjectSubmittalList(ProjectIdentifier projectIdentifier, bool resetToRoot = true);
        
        Task PushSubmittalActionPage(ProjectIdentifier projectIdentifier, ISubmittalActionBarAction actionBarAction);

        Task PushSubmittalRevisionListPage(ProjectItemIdentifier projectIdentifier);

        /// <summary>
        /// The states already chosen are passed in with the call.
        /// </summary>
        Task PushSubmittalStateSelection(ProjectIdentifier projectIdentifier, List<SubmittalState> currentSelections);

        /// <summary>
        /// displayMode defaults to CreateEditMode.Create, and every boolean defaults to false.
        /// </summary>
        Task PushCreateEditFormModal(ProjectItemIdentifier submittalIdentifier, CreateEditMode displayMode = CreateEditMode.Create, bool removeDetailFromStack = false, bool autoNavigateAfterCreate = false, bool relateFromDrawing = false, bool isFullModal = false);

        Task PushSubmittalCarouselPage(ProjectItemIdentifier projectItemIdentifier, string searchTextFilter, bool removeCurrentPage = false);
    }
}
