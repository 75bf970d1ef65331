/*
 * Serves project data from the copies stored on the device, through repositories injected as
 * properties, and hands local changes to the sync. Every repository call, reads and writes alike,
 * goes through Read, which runs it under a token linked to the caller's and the service's own.
 * ReadList also turns a null result into an empty list, so callers can filter or sort without null
 * checks. Several methods build on others: names and enterprise-keyed lookups go through
 * GetProject first. The recent-project mark is cleared before it is set, and user edits are
 * written before the background push starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Drawings;
using Field.Models.PullQueryParams;
using Unity;

namespace Field.Mobile.Common.Services
{
    /// <summary>
    /// The projects of the user and what belongs to them, read from the device: the project sync
    /// (StartBackgroundFetch) keeps the stored copies up to date. A read cancelled by either
    /// token gives an empty answer (null or an empty list), as the other services do.
    /// </summary>
    public class ProjectService : BaseService, IProjectService
    {
        /// <summary>
        /// Unity sets these [Dependency] properties when it resolves the service, so they stay null
        /// on an instance created with new outside the container.
        /// </summary>
        [Dependency] public IProjectRepository ProjectRepository { get; set; }
        [Dependency] public IContactRepository ContactRepository { get; set; }
        [Dependency] public IOrganizationRepository OrganizationRepository { get; set; }
        [Dependency] public IDocumentTypeRepository DocumentTypeRepository { get; set; }
        [Dependency] public IStatusCodeRepository StatusCodeRepository { get; set; }
        [Dependency] public ISpecSectionRepository SpecSectionRepository { get; set; }
        [Dependency] public IDrawingManagementRepository DrawingManagementRepository { get; set; }
        [Dependency] public IProjectAddressRepository ProjectAddressRepository { get; set; }
        [Dependency] public IProjectPhoneNumberRepository ProjectPhoneNumberRepository { get; set; }
        [Dependency] public IRecentRecordRepository RecentRecordRepository { get; set; }
        [Dependency] public IProjectSettingsRepository ProjectSettingsRepository { get; set; }
        [Dependency] public IEnterpriseRepository EnterpriseRepository { get; set; }
        [Dependency] public IAppSettingService AppSettingService { get; set; }

        private async Task<T> Read<T>(Func<CancellationToken, Task<T>> read, CancellationToken token)
        {
            // The linked source is cancelled as soon as either the caller's token or the service's
            // own Token is cancelled. The using disposes it only after the awaited read has
            // finished.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // ConfigureAwait(false) lets the continuation run on any thread, since nothing
                    // here touches the UI.
                    return await read(linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // default is null for reference results. Only cancellation is caught; any
                    // other exception from the repository still reaches the caller. For writes
                    // routed through Read, the repository's result is dropped, so a cancelled
                    // write gives the caller no error.
                    return default;
                }
            }
        }

        /// <summary>
        /// The ?? covers both a cancelled read and a repository that itself returns null. Methods
        /// like GetRecentDocuments rely on this to call Where on the result safely.
        /// </summary>
        private async Task<List<T>> ReadList<T>(Func<CancellationToken, Task<List<T>>> read, CancellationToken token) =>
            await Read(read, token).ConfigureAwait(false) ?? new List<T>();

        public async Task<PagedEntitiesAndEntireQueryCount<Project>> GetPaginatedProjects(CancellationToken token, PaginatedPullQueryParams<object> paginatedPullQueryParams)
        {
            // The page and the total count are two separate reads under the same tokens. A cancel
            // between them can give a filled page with a default count.
            var projects = await ReadList(ct => ProjectRepository.GetPaginatedProjectsOrderedByFavorites(ct, paginatedPullQueryParams), token).ConfigureAwait(false);
            var count = await Read(ct => ProjectRepository.GetTotalCountOfSearchedProjects(ct, paginatedPullQueryParams), token).ConfigureAwait(false);
            return new PagedEntitiesAndEntireQueryCount<Project>(projects, count);
        }

        public Task<Project> GetProject(int projectId, CancellationToken token = default) =>
            Read(ct => ProjectRepository.Read(projectId, ct), token);

        public Task<string> GetActionAuthorizationForProject(int projectId, CancellationToken token = default) =>
            Read(ct => ProjectRepository.ReadActionAuthorizationStringForProject(projectId, ct), token);

        public Task<Project> GetProjectInfo(int projectId, CancellationToken token = default) =>
            Read(ct => ProjectRepository.GetProjectWithInfo(projectId, ct), token);

        public async Task<string> GetProjectName(int projectId, CancellationToken token = default) =>
            (await GetProject(projectId, token).ConfigureAwait(false))?.ProjectDescription;

        public Task<List<Organization>> GetProjectOrganizations(int projectId, CancellationToken token = default) =>
            ReadList(ct => OrganizationRepository.ReadAllOrganizationsForProject(projectId, ct), token);

        public Task<List<Project>> GetAllProjectNamesAsync(CancellationToken ct) =>
            ReadList(token => ProjectRepository.ReadAll(token), ct);

        /// <summary>
        /// The projects grouped by their company, companies and projects in name order.
        /// </summary>
        public async Task<IEnumerable<ProjectGroup<string, Project>>> GetAllProjectsByCompanyAsync(bool accessibleOnly = false, CancellationToken ct = default)
        {
            var projects = await GetAllProjectsWithCompanyInfoAsync(accessibleOnly, ct).ConfigureAwait(false);
            // The group key is the pair of id and name, so two companies sharing a name but with
            // different ids form separate groups. A missing CompanyId becomes 0 in the group. For
            // example, projects A (5, "Beta"), B (3, "Alpha") and C (5, "Beta") give Alpha [B]
            // first, then Beta [A, C].
            return projects.GroupBy(p => new { p.CompanyId, p.CompanyName })
                .OrderBy(g => g.Key.CompanyName)
                .Select(g => new ProjectGroup<string, Project>(g.Key.CompanyName, g.Key.CompanyId ?? 0, g.OrderBy(p => p.ProjectDescription)))
                .ToList();
        }

        /// <summary>
        /// accessibleOnly leaves out the projects the user has no access to.
        /// </summary>
        public async Task<List<Project>> GetAllProjectsWithCompanyInfoAsync(bool accessibleOnly, CancellationToken ct)
        {
            var projects = await ReadList(token => ProjectRepository.ReadAllProjectsWithCompanyInformation(token), ct).ConfigureAwait(false);
            // With accessibleOnly false, the repository's list is returned as it is, without
            // copying.
            return accessibleOnly ? projects.Where(p => p.CurrentUserHasAccess).ToList() : projects;
        }

        public Task<Contact> GetCurrentUserContactProfile(CancellationToken token = default) =>
            GetUser(AppSettingService.CurrentUserGlobalUserId, token);

        public Task<Contact> GetUser(Guid? userGuid, CancellationToken token = default) =>
            Read(ct => ContactRepository.ReadUser(userGuid, ct), token);

        public Task<Contact> GetUserDetails(Guid? userGuid, CancellationToken token = default) =>
            Read(ct => ContactRepository.ReadUserDetails(userGuid, ct), token);

        /// <summary>
        /// Passes a null roleFilter through to the repository; what null selects is left to
        /// ContactRepository.
        /// </summary>
        public Task<List<Contact>> GetProjectContacts(int projectId, ContactSortOption sortBy, bool isDescendingSort, bool activeOnly = true, CancellationToken token = default) =>
            GetProjectContacts(projectId, sortBy, isDescendingSort, null, activeOnly, token);

        public async Task<List<Contact>> GetProjectContacts(int projectId, ContactSortOption sortBy, bool isDescendingSort, string roleFilter, bool activeOnly = true, CancellationToken token = default)
        {
            var contacts = await ReadList(ct => ContactRepository.ReadAllContactsForProject(projectId, roleFilter, ct, activeOnly), token).ConfigureAwait(false);
            return SortContacts(contacts, sortBy, isDescendingSort);
        }

        public async Task<List<Contact>> GetProjectTakenBy(int projectId, ContactSortOption sortBy, bool isDescendingSort, bool activeOnly = true, CancellationToken token = default)
        {
            var contacts = await ReadList(ct => ContactRepository.ReadAllTakenByForProject(projectId, ct), token).ConfigureAwait(false);
            // Unlike the contact list, where activeOnly goes to the repository, taken-by contacts
            // are read in full and the inactive ones are dropped here in memory.
            return SortContacts(activeOnly ? contacts.Where(c => c.IsActive).ToList() : contacts, sortBy, isDescendingSort);
        }

        /// <summary>
        /// None keeps the stored order.
        /// </summary>
        private static List<Contact> SortContacts(List<Contact> contacts, ContactSortOption sortBy, bool isDescendingSort)
        {
            Func<Contact, string> key;
            // Any option other than FirstName or LastName returns the very list it was given, not
            // a copy.
            switch (sortBy)
            {
                case ContactSortOption.FirstName:
                    key = c => c.FirstName;
                    break;
                case ContactSortOption.LastName:
                    key = c => c.LastName;
                    break;
                default:
                    return contacts;
            }
            // LINQ ordering is stable, so contacts with equal names keep their stored order.
            // Strings compare with the default culture-aware comparer, and null names come first
            // in ascending order.
            return (isDescendingSort ? contacts.OrderByDescending(key) : contacts.OrderBy(key)).ToList();
        }

        public async Task<List<DocumentType>> GetProjectDocumentTypes(int projectId, string category = null, CancellationToken token = default)
        {
            // Document types belong to the enterprise, so the project is read first for its
            // EnterpriseId. A missing project, or a cancel during this read, yields an empty list
            // before the second read is tried.
            var project = await GetProject(projectId, token).ConfigureAwait(false);
            return project == null ? new List<DocumentType>()
                : await ReadList(ct => DocumentTypeRepository.GetDocumentTypesForEnterprise(project.EnterpriseId, ct, category), token).ConfigureAwait(false);
        }

        public async Task<List<StatusCode>> GetProjectStatusCodes(int projectId, string category = null, CancellationToken token = default)
        {
            // Same two-step lookup as for document types: project first, then the enterprise's
            // status codes.
            var project = await GetProject(projectId, token).ConfigureAwait(false);
            return project == null ? new List<StatusCode>()
                : await ReadList(ct => StatusCodeRepository.GetStatusCodesByEnterpriseId(project.EnterpriseId, ct, category), token).ConfigureAwait(false);
        }

        public Task<List<SpecSection>> GetProjectSpecSections(int projectId, CancellationToken token = default) =>
            ReadList(ct => SpecSectionRepository.GetSpecSectionsByProjectId(projectId, ct), token);

        public Task<DocumentType> GetDocumentTypeById(long? documentTypeId, CancellationToken token = default) =>
            Read(ct => DocumentTypeRepository.GetDocumentTypeSelected(documentTypeId, ct), token);

        public Task<StatusCode> GetStatusCodeById(long? statusCodeId, CancellationToken token = default) =>
            Read(ct => StatusCodeRepository.GetStatusCodeById(statusCodeId, ct), token);

        public Task<SpecSection> GetSpecSectionById(long? specSectionId, CancellationToken token = default) =>
            Read(ct => SpecSectionRepository.GetSpecSectionById(specSectionId, ct), token);

        public Task<List<DrawingItem>> GetProjectDrawings(int projectId, CancellationToken token = default) =>
            ReadList(ct => DrawingManagementRepository.GetDrawings(projectId, ct), token);

        public Task<List<ProjectAddress>> GetProjectAddresses(int projectId, CancellationToken token = default) =>
            ReadList(ct => ProjectAddressRepository.GetAddresses(projectId, ct), token);

        public Task<List<ProjectPhoneNumber>> GetProjectPhoneNumbers(int projectId, CancellationToken token = default) =>
            ReadList(ct => ProjectPhoneNumberRepository.GetPhoneNumbers(projectId, ct), token);

        public Task<Project> GetRecentProjectAsync(CancellationToken token = default) =>
            Read(ct => ProjectRepository.GetRecentProjects(ct), token);

        /// <summary>
        /// One project is the recent one: the mark moves to this project.
        /// </summary>
        public async Task MarkRecentProject(Project recentProject, CancellationToken token = default)
        {
            // The clear must run before the flag is set. ClearCachedRecentProject looks up the
            // current recent project, and if the new one were flagged first, it could find that
            // project and reset it. recentProject must not be null, because the clear has already
            // been written by the time the assignment runs.
            await ClearCachedRecentProject(token).ConfigureAwait(false);
            recentProject.IsRecentProject = 1;
            await Read(ct => ProjectRepository.Update(recentProject, ct), token).ConfigureAwait(false);
        }

        public Task<List<RecentRecord>> GetRecentRecords(int projectId, CancellationToken token = default) =>
            ReadList(ct => RecentRecordRepository.GetRecentRecordsByProjectId(projectId, ct), token);

        /// <summary>
        /// EntityType holds the enum as a number, so the enum is cast to long for the comparison.
        /// The list from GetRecentRecords is never null.
        /// </summary>
        public async Task<List<RecentRecord>> GetRecentDocuments(int projectId, CancellationToken token = default) =>
            (await GetRecentRecords(projectId, token).ConfigureAwait(false)).Where(r => r.EntityType == (long)WorkItemEntityType.Document).ToList();

        public async Task<List<RecentRecord>> GetRecentDrawings(int projectId, CancellationToken token = default) =>
            (await GetRecentRecords(projectId, token).ConfigureAwait(false)).Where(r => r.EntityType == (long)WorkItemEntityType.Drawing).ToList();

        public Task MarkRecentRecord(RecentRecord recentRecord, CancellationToken token = default)
        {
            // The time stamp is set on the caller's object before the write, so it stays changed
            // even if the upsert is cancelled.
            recentRecord.TimeStamp = DateTimeOffset.Now;
            return Read(ct => RecentRecordRepository.Upsert(recentRecord, ct), token);
        }

        public Task<RecentRecord> GetRecentRecord(Guid itemGuid, long itemId, CancellationToken token = default) =>
            Read(ct => RecentRecordRepository.GetRecentRecord(itemGuid, ct), token);

        public Task UpdateRecent(RecentRecord recent, CancellationToken token = default) =>
            Read(ct => RecentRecordRepository.Update(recent, ct), token);

        public Task RemoveRecentRecord(RecentRecord record, CancellationToken token = default) =>
            Read(ct => RecentRecordRepository.Delete(record, ct), token);

        /// <summary>
        /// A change of the user's (the favourite): it is marked for sending and the push starts.
        /// </summary>
        public async Task UpdateProject(Project project, CancellationToken ct)
        {
            // MarkForSending flags the project for the push before it is stored, so the stored row
            // carries that mark.
            project.MarkForSending();
            await Read(token => ProjectRepository.Update(project, token), ct).ConfigureAwait(false);
            // Read swallows cancellation, so the push is started after the write returns whether
            // or not the update completed.
            SyncManager.StartBackgroundPush(true);
        }

        /// <summary>
        /// Deletes every stored project. Nothing is fetched again here; StartBackgroundFetch has to
        /// be called for that.
        /// </summary>
        public Task ClearCachedProjects(CancellationToken token = default) =>
            Read(ct => ProjectRepository.DeleteAll(ct), token);

        public async Task ClearCachedRecentProject(CancellationToken token = default)
        {
            var recentProject = await GetRecentProjectAsync(token).ConfigureAwait(false);
            // With no recent project stored, or a cancelled lookup, nothing is written.
            if (recentProject != null)
            {
                recentProject.IsRecentProject = 0;
                await Read(ct => ProjectRepository.Update(recentProject, ct), token).ConfigureAwait(false);
            }
        }

        public Task<List<Project>> GetFavoriteProjectsAsync(CancellationToken token = default) =>
            ReadList(ct => ProjectRepository.ReadProjectFavorites(ct), token);

        /// <summary>
        /// Null when the project has no stored settings or the read was cancelled.
        /// </summary>
        public async Task<string> GetProjectBulletinHtml(int projectId, CancellationToken token = default) =>
            (await GetProjectSettings(projectId, token).ConfigureAwait(false))?.BulletinHTML;

        public Task<ProjectSettings> GetProjectSettings(int projectId, CancellationToken token = default) =>
            Read(ct => ProjectSettingsRepository.ReadProjectSettingsByProjectId(projectId, ct), token);

        public void StartBackgroundFetch(bool userRequested)
        {
            // Pulls all projects; the second argument is passed as null.
            SyncManager.StartBackgroundPull<Project>(userRequested, null);
        }

        public void StartBackgroundFetch(ProjectIdentifier projectIdentifier, bool userRequested)
        {
            // The overload pulls for the single project the identifier names.
            SyncManager.StartBackgroundPull<Project, ProjectIdentifier>(projectIdentifier, userRequested);
        }

        /// <summary>
        /// The project's own header image, or else its enterprise's.
        /// </summary>
        public async Task<string> GetHeaderImageUrl(int enterpriseId, int projectId, CancellationToken token = default)
        {
            var project = await GetProject(projectId, token).ConfigureAwait(false);
            // An empty URL counts as none, as does a missing project. For example, a project with
            // "" falls through to the enterprise, while one with a URL returns it without reading
            // the enterprise.
            if (!string.IsNullOrEmpty(project?.HeaderImageURl))
            {
                return project.HeaderImageURl;
            }

            // The enterprise is looked up by the enterpriseId argument, not by the project's
            // EnterpriseId. The result is null if that enterprise is not stored or the read was
            // cancelled.
            var enterprise = await Read(ct => EnterpriseRepository.Read(enterpriseId, ct), token).ConfigureAwait(false);
            return enterprise?.HeaderImageUrl;
        }
    }
}
