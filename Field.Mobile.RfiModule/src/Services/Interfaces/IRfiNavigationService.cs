using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Field.Mobile.RfiModule.Services.Interfaces
{
    public interface IRfiNavigationService : ITeamNavigationService
    {
        /// <summary>
        /// The optional flags default to false, so callers pass only the ones that change the
        /// default push behaviour.
        /// </summary>
        Task PushRfiDetails(ProjectItemIdentifier rfiIdentifier, bool isFullModal = false, bool isDeepLink = false, bool removeCurrentPage = false, bool ShowNextPrevious = false, bool navigateFromRelated = false);

        Task PushUnsentItemsList();

        /// <summary>
        /// The display mode defaults to the standard create or edit form; the other flags are
        /// opt-in and default to false.
        /// </summary>
        Task PushCreateEditFormModal(ProjectItemIdentifier rfiIdentifier, CreateEditMode displayMode = CreateEditMode.Create, bool removeDetailFromStack = false, bool autoNavigateAfterCreate = false, bool relateFromDrawing = false, bool isFullModal = false);

        Task PushAddResponsePage(ProjectItemIdentifier rfiIdentifier);

        /// <summary>
        /// Pushes the forward RFI page and requires the Id for the current RFI
        /// </summary>
        Task PushForwardRfiPage(ProjectItemIdentifier rfiIdentifier);

        Task PushRfiFilters(ProjectIdentifier projectIdentifier);

        /// <summary>
        /// Supports going back to the RFI log from outside of the RFI Module.
        /// </summary>
        Task ResetToProjectRfiList(ProjectIdentifier projectIdentifier, bool resetToRoot = true);

        /// <summary>
        /// The current selections are passed so the selection page can open with them already
        /// chosen.
        /// </summary>
        Task PushRfiStateSelection(List<WorkflowState> currentSelections);

        /// <summary>
        /// The search text is passed on so the carousel can page through the same filtered set the
        /// log shows.
        /// </summary>
        Task PushRfiCarouselPage(ProjectItemIdentifier projectItemIdentifier, string searchTextFilter, bool removeCurrentPage = false);
    }
}
