/*
 * Navigation contract for issue screens, extending the shared team navigation service with pushes
 * for details, create and edit, workflow actions, filters, state selection and a carousel. Every
 * member returns a Task for the caller to await.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.IssueModule.Enums;
using Field.Models.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Field.Mobile.IssueModule.Services.Interfaces
{
    public interface IIssueNavigationService : ITeamNavigationService
    {
        Task PushIssueDetails(ProjectItemIdentifier identifier, bool isFullModal = false, bool isDeepLink = false, bool ShowNextPrevious = false,
            bool removeCurrentPage = false);

        /// <summary>
        /// Unlike the other optional flags in this interface, resetToRoot defaults to true.
        /// </summary>
        Task ResetToProjectIssuesList(ProjectIdentifier projectIdentifier, bool resetToRoot = true);

        Task PushCreateEdit(ProjectItemIdentifier identifier, CreateEditMode mode, bool removeCurrentPage = false,
            bool autoNavigateAfterCreate = false, bool relateFromDrawing = false, bool isFullModal = false);

        Task PushWorkflowActionPage(ProjectItemIdentifier identifier, IssueStateChangeAction issueStateChangeAction);
        Task PushIssueFilters(ProjectIdentifier projectIdentifier);
        Task PushIssueStateSelection(List<IssueState> currentSelections);
        Task PushIssueCarouselPage(ProjectItemIdentifier projectItemIdentifier, string searchTextFilter, bool removeCurrentPage = false);
    }
}
