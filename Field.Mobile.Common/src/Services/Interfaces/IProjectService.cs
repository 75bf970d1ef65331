/*
 * Declares the contract for loading projects and the project-scoped data around them, split by the
 * existing comments into calls that reach the server and calls answered from local storage. Nearly
 * every member is awaitable and takes a cancellation token, most of them optional. Only the two
 * StartBackgroundFetch overloads return void. Recent-project and recent-record members work as a
 * set: callers mark, read, update and remove those records, and ClearCachedProjects and
 * ClearCachedRecentProject drop cached project data.
 */
using Field.Models;
using Field.Models.Drawings;
using Field.Models.PullQueryParams;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IProjectService
    {
        // Server calls
        Task<PagedEntitiesAndEntireQueryCount<Project>> GetPaginatedProjects(CancellationToken token, PaginatedPullQueryParams<object> paginatedPullQueryParams);
        Task<Project> GetProject(int projectId, CancellationToken token = default(CancellationToken));
        Task<string> GetActionAuthorizationForProject(int projectId, CancellationToken token = default(CancellationToken));
        Task<Project> GetProjectInfo(int projectId, CancellationToken token = default(CancellationToken));
        Task<string> GetProjectName(int projectId, CancellationToken token = default(CancellationToken));
        Task<List<Organization>> GetProjectOrganizations(int projectId, CancellationToken token = default(CancellationToken));
        /// <summary>
        /// Like GetPaginatedProjects, this takes a required token with no default, as does
        /// GetAllProjectsWithCompanyInfoAsync, whose accessibleOnly flag has no default either.
        /// </summary>
        Task<List<Project>> GetAllProjectNamesAsync(CancellationToken ct);
        /// <summary>
        /// Returns projects grouped under a string key. accessibleOnly defaults to false, so
        /// leaving it out asks for the set without that restriction.
        /// </summary>
        Task<IEnumerable<ProjectGroup<string, Project>>> GetAllProjectsByCompanyAsync(bool accessibleOnly = false, CancellationToken ct = default);
        Task<List<Project>> GetAllProjectsWithCompanyInfoAsync(bool accessibleOnly, CancellationToken ct);

        // Local calls
        Task<Contact> GetCurrentUserContactProfile(CancellationToken token = default(CancellationToken));

        /// <summary>
        /// The user Guid is nullable, so null is a legal argument at the type level. GetUserDetails
        /// takes the same shape.
        /// </summary>
        Task<Contact> GetUser(Guid? userGuid, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// activeOnly defaults to true, so inactive contacts are left out unless the caller passes
        /// false. sortBy and isDescendingSort set the order.
        /// </summary>
        Task<List<Contact>> GetProjectContacts(int projectId, ContactSortOption sortBy, bool isDescendingSort, bool activeOnly = true, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Adds a roleFilter string before the optional activeOnly. A four-argument call therefore
        /// reaches this overload only when the fourth value is a string; a bool there selects the
        /// overload above.
        /// </summary>
        Task<List<Contact>> GetProjectContacts(int projectId, ContactSortOption sortBy, bool isDescendingSort, string roleFilter, bool activeOnly = true, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// category is optional and defaults to null. GetProjectStatusCodes takes the same optional
        /// category.
        /// </summary>
        Task<List<DocumentType>> GetProjectDocumentTypes(int projectId, string category = null, CancellationToken token = default(CancellationToken));

        Task<List<StatusCode>> GetProjectStatusCodes(int projectId, string category = null, CancellationToken token = default(CancellationToken));

        Task<List<SpecSection>> GetProjectSpecSections(int projectId, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Takes a nullable id, as do GetStatusCodeById and GetSpecSectionById, so a record whose
        /// lookup id is unset can be passed straight through.
        /// </summary>
        Task<DocumentType> GetDocumentTypeById(long? documentTypeId, CancellationToken token = default(CancellationToken));

        Task<StatusCode> GetStatusCodeById(long? statusCodeId, CancellationToken token = default(CancellationToken));

        Task<SpecSection> GetSpecSectionById(long? specSectionId, CancellationToken token = default(CancellationToken));

        Task<List<DrawingItem>> GetProjectDrawings(int projectId, CancellationToken token = default(CancellationToken));

        Task<List<ProjectAddress>> GetProjectAddresses(int projectId, CancellationToken token = default(CancellationToken));

        Task<List<ProjectPhoneNumber>> GetProjectPhoneNumbers(int projectId, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Pairs with MarkRecentProject, which takes the Project to record as recent.
        /// </summary>
        Task<Project> GetRecentProjectAsync(CancellationToken token = default(CancellationToken));
        Task MarkRecentProject(Project recentProject, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Recent records are read per project id. GetRecentDocuments and GetRecentDrawings return
        /// narrower lists of the same RecentRecord type.
        /// </summary>
        Task<List<RecentRecord>> GetRecentRecords(int projectId, CancellationToken token = default(CancellationToken));

        
        Task<List<RecentRecord>> GetRecentDocuments(int projectId, CancellationToken token = default(CancellationToken));
        
        Task<List<RecentRecord>> GetRecentDrawings(int projectId, CancellationToken token = default(CancellationToken));
        
        Task MarkRecentRecord(RecentRecord recentRecord, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// A single recent record is looked up by both an item Guid and a long item id, so callers
        /// need both values.
        /// </summary>
        Task<RecentRecord> GetRecentRecord(Guid itemGuid, long itemId, CancellationToken token = default(CancellationToken));
        
        Task UpdateRecent(RecentRecord recent, CancellationToken token = default(CancellationToken));

        Task RemoveRecentRecord(RecentRecord record, CancellationToken token = default(CancellationToken));

        Task UpdateProject(Project project, CancellationToken ct);

        Task ClearCachedProjects(CancellationToken token = default(CancellationToken));

        Task ClearCachedRecentProject(CancellationToken token = default(CancellationToken));

        Task<List<Project>> GetFavoriteProjectsAsync(CancellationToken token = default(CancellationToken));

        Task<Contact> GetUserDetails(Guid? userGuid, CancellationToken token = default(CancellationToken));
        Task<string> GetProjectBulletinHtml(int projectId, CancellationToken token = default);
        Task<ProjectSettings> GetProjectSettings(int projectId, CancellationToken token = default);

        /// <summary>
        /// Returns void rather than a task, so the caller cannot await the fetch or see its
        /// failure. The project-scoped overload below defaults userRequested to false, while this
        /// one requires it.
        /// </summary>
        void StartBackgroundFetch(bool userRequested);
        void StartBackgroundFetch(ProjectIdentifier projectIdentifier, bool userRequested = false);
        Task<List<Contact>> GetProjectTakenBy(int projectId, ContactSortOption sortBy, bool isDescendingSort, bool activeOnly = true, CancellationToken token = default);
        /// <summary>
        /// Needs the enterprise id as well as the project id to build the header image URL.
        /// </summary>
        Task<string> GetHeaderImageUrl(int enterpriseId, int projectId, CancellationToken token = default(CancellationToken));
    }
}
