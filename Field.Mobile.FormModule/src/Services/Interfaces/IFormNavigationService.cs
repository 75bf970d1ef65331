/*
 * Adds forms-module pages to the shared team navigation: a form's detail and carousel, the form
 * list, filters and the create page.
 */
using System;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.FormModule.Services.Interfaces
{
    public interface IFormNavigationService : ITeamNavigationService
    {
        /// <summary>
        /// Create mode opens a new draft made from the template; removeCurrentPage replaces the
        /// page on top.
        /// </summary>
        Task PushFormInstanceDetail(ProjectItemIdentifier formIdentifier, bool isFullModal = false, bool isDeepLink = true, bool CreateMode = false, bool removeCurrentPage = false, Guid? templateId = null);

        /// <summary>
        /// resetToRoot defaults to true.
        /// </summary>
        Task ResetToFormList(ProjectIdentifier projectIdentifier, bool resetToRoot = true);

        Task PushFormFilters(ProjectIdentifier projectIdentifier);
        Task PushFormCreatePage(ProjectIdentifier projectIdentifier);

        /// <summary>
        /// Takes the same create-mode and template arguments as PushFormInstanceDetail, plus the
        /// list's search text.
        /// </summary>
        Task PushFormCarouselPage(ProjectItemIdentifier projectItemIdentifier, string searchTextFilter, bool CreateMode = false, Guid? templateId = null);
    }
}
