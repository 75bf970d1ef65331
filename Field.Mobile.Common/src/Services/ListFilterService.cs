/*
 * Keeps a list's filter and its sort in the same ListFilter row, so every write reads the row
 * first and changes only its own part: saving a filter leaves the sort untouched, and saving a
 * sort leaves the filter untouched. SortBy equal to None marks a row with no custom sort, and the
 * clear methods use that mark to choose between deleting the row and only nulling its filter.
 * Sub-list rows go through separate repository reads that also take a sub-list type. Only
 * OperationCanceledException is caught, so serializer or repository failures still reach the
 * caller.
 */
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.Models.PullQueryParams;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.DTOs.Enums;
using Unity;
using Newtonsoft.Json;

namespace Field.Mobile.Common.Services
{
    /// <summary>
    /// Stores per-project list filters as JSON plus a sort order in one ListFilter row per list; on
    /// cancellation each method swallows the exception and returns a default.
    /// </summary>
    public class ListFilterService : BaseService, IListFilterService
    {
        /// <summary>
        /// Filled in by the Unity container; every method here except GetOrganizationFilters reads
        /// or writes through it.
        /// </summary>
        [Dependency] public IListFilterRepository FilterRepository { get; set; }

        /// <summary>
        /// Also marked for the container; only GetOrganizationFilters uses it, to look up the
        /// project's organizations.
        /// </summary>
        [Dependency] public IProjectService ProjectService;

        #region Filter Methods

        #region Save

        public async Task SaveFilterForList(int projectId, WorkItemEntityType entityType, object listFilter, CancellationToken token = default)
        {
            // Returning here matters: JsonConvert would serialize null as the text "null", and
            // IsListFiltered would then report that text as an active filter.
            if (listFilter == null)
                return;

            // Linking with the service's own Token lets either the caller or the service cancel
            // the operation.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);

            try
            {
                // A new row starts with SortBy None and descending order, which marks it as having
                // no custom sort.
                var filter = await FilterRepository.ReadFilterForList(projectId, entityType, linkedCts.Token).ConfigureAwait(false) ??
                             new ListFilter { ProjectId = projectId, EntityType = entityType, SortBy = (int)SortOption.None, IsDecendingSort = true };

                // On an existing row this replaces the previous filter JSON, while SortBy and
                // IsDecendingSort keep their stored values.
                filter.Filter = JsonConvert.SerializeObject(listFilter);
                await FilterRepository.Upsert(filter, linkedCts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
        }

        public async Task SaveSortForList(int projectId, WorkItemEntityType entityType, int sortBy, bool isDecendingSort, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);

            try
            {
                // A new row created for a sort has no filter, so IsListFiltered stays false for
                // it.
                var filter = await FilterRepository.ReadFilterForList(projectId, entityType, linkedCts.Token).ConfigureAwait(false) ??
                             new ListFilter { ProjectId = projectId, EntityType = entityType, Filter = null };

                // Only the sort fields change, so a filter saved earlier on this row is kept.
                filter.SortBy = sortBy;
                filter.IsDecendingSort = isDecendingSort;
                await FilterRepository.Upsert(filter, linkedCts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
        }

        #endregion

        #region Retrieve

        /// <summary>
        /// Returns the IDs of the project organizations whose name equals FilterName. Example:
        /// FilterName "North" with organizations (1, North), (2, South) and (3, North) gives [1,
        /// 3].
        /// </summary>
        public async Task<List<int>> GetOrganizationFilters(FilterProperties filterProperties, ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);

            try
            {
                var organizationFilter = new List<int>();
                // Only organization metrics produce IDs; every other filter type gives an empty
                // list.
                if (filterProperties.FilterType == ProjectMetricType.ByOrganization)
                {
                    // Unlike the repository calls, this await has no ConfigureAwait(false), so its
                    // continuation resumes on the captured context.
                    var projectOrganizations = await ProjectService.GetProjectOrganizations(projectIdentifier.ProjectId, linkedCts.Token);
                    // Names are compared exactly and case-sensitively; several organizations
                    // sharing the name all match.
                    var filterOrganizations = projectOrganizations.Where(x => x.OrganizationName.Equals(filterProperties.FilterName)).Select(x => x.Id);
                    organizationFilter.AddRange(filterOrganizations);
                }
                return organizationFilter;
            }
            catch (OperationCanceledException)
            {
                // A cancelled lookup returns the same empty list as a non-organization filter, so
                // callers cannot tell the two cases apart.
                return new List<int>();
            }
        }

        /// <summary>
        /// When nothing is stored the result is default(T): null for a reference type, but 0 for a
        /// value type such as int.
        /// </summary>
        public async Task<T> GetFilterForList<T>(int projectId, WorkItemEntityType entityType, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);

            try
            {
                var filter = await FilterRepository.ReadFilterForList(projectId, entityType, linkedCts.Token).ConfigureAwait(false);
                // A row that exists only for its sort has a null Filter, so it yields default here
                // and is not deserialized.
                return filter != null && !string.IsNullOrEmpty(filter.Filter) ? JsonConvert.DeserializeObject<T>(filter.Filter) : default;

            }
            catch (OperationCanceledException)
            {
                return default;
            }
        }

        /// <summary>
        /// Example: with no row this returns Created, but a row created only by SaveFilterForList
        /// still holds None and returns None.
        /// </summary>
        public async Task<int> GetSortForList(int projectId, WorkItemEntityType entityType, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);

            try
            {
                var sort = await FilterRepository.ReadFilterForList(projectId, entityType, linkedCts.Token).ConfigureAwait(false);
                // A missing row defaults to Created, but a cancelled read returns None, so the two
                // cases give different sorts.
                return sort == null ? (int)SortOption.Created : sort.SortBy;
            }
            catch (OperationCanceledException)
            {
                return (int)SortOption.None;
            }
        }

        public async Task<bool> IsListFiltered(int projectId, WorkItemEntityType entityType, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);

            try
            {
                var filter = await FilterRepository.ReadFilterForList(projectId, entityType, linkedCts.Token).ConfigureAwait(false);
                // Uses the same test as GetFilterForList, so true here means GetFilterForList<T>
                // will deserialize instead of returning default.
                return filter != null && !string.IsNullOrEmpty(filter.Filter);
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        /// <summary>
        /// Example: a row created by SaveSortForList with isDecendingSort false returns false; a
        /// row created by SaveFilterForList returns true.
        /// </summary>
        public async Task<bool> IsDecendingSort(int projectId, WorkItemEntityType entityType, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);

            try
            {
                var filter = await FilterRepository.ReadFilterForList(projectId, entityType, linkedCts.Token).ConfigureAwait(false);
                // A missing row or a cancelled read both count as descending, matching the default
                // in new rows.
                return filter == null || filter.IsDecendingSort;
            }
            catch (OperationCanceledException)
            {
                return true;
            }
        }

        #endregion

        #region Clear

        public async Task ClearFilterForList(int projectId, WorkItemEntityType entityType, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);

            try
            {
                var filter = await FilterRepository.ReadFilterForList(projectId, entityType, linkedCts.Token).ConfigureAwait(false);

                if (filter != null)
                {
                    // A row with no custom sort holds nothing else worth keeping, so it is
                    // deleted; otherwise only the filter is cleared and the sort survives.
                    if (filter.SortBy == (int)SortOption.None)
                    {
                        // Example: a row made by SaveFilterForList alone still has SortBy None and
                        // is removed, so later reads find no row and GetSortForList returns
                        // Created.
                        await FilterRepository.Delete(filter, linkedCts.Token).ConfigureAwait(false);
                    }
                    else
                    {
                        // The row is written back with a null filter, so IsListFiltered turns
                        // false while GetSortForList and IsDecendingSort keep returning the stored
                        // values.
                        filter.Filter = null;
                        await FilterRepository.Upsert(filter, linkedCts.Token).ConfigureAwait(false);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        #endregion

        #endregion

        #region SubList Filter Methods

        #region Save

        /// <summary>
        /// Sub-list rows are keyed by sub-list type as well as project and entity type, so they are
        /// stored apart from the main list filter.
        /// </summary>
        public async Task SaveFilterForSubList(int projectId, object filter, SubListType subListType, WorkItemEntityType entityType = WorkItemEntityType.Default, CancellationToken token = default)
        {
            // Same null guard as SaveFilterForList, for the same reason: a null filter would
            // otherwise be stored as "null".
            if (filter == null)
                return;

            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);

            try
            {
                // A new sub-list row takes the same defaults as a new main-list row, and its None
                // sort lets ClearFilterForSubList delete it later.
                var listFilter = await FilterRepository.ReadFilterForSubList(projectId, subListType, entityType, linkedCts.Token).ConfigureAwait(false) ??
                             new ListFilter { ProjectId = projectId, EntityType = entityType, SubListType = subListType, SortBy = (int)SortOption.None, IsDecendingSort = true };

                listFilter.Filter = JsonConvert.SerializeObject(filter);
                await FilterRepository.Upsert(listFilter, linkedCts.Token).ConfigureAwait(false);

            }
            catch (OperationCanceledException)
            {
            }
        }

        #endregion

        #region Retrieve

        /// <summary>
        /// entityType defaults to Default, so every caller that omits it shares one row per project
        /// and sub-list type.
        /// </summary>
        public async Task<T> GetFilterForSubList<T>(int projectId, SubListType subListType, WorkItemEntityType entityType = WorkItemEntityType.Default, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);

            try
            {
                var filter = await FilterRepository.ReadFilterForSubList(projectId, subListType, entityType, linkedCts.Token).ConfigureAwait(false);
                return filter != null && !string.IsNullOrEmpty(filter.Filter) ? JsonConvert.DeserializeObject<T>(filter.Filter) : default;
            }
            catch (OperationCanceledException)
            {
                return default;
            }
        }

        #endregion

        #region Clear

        public async Task ClearFilterForSubList(int projectId, SubListType subListType, WorkItemEntityType entityType = WorkItemEntityType.Default, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);

            try
            {
                // The lookup uses the same three keys as the save, so a filter saved with a
                // non-default entityType is cleared only when that same entityType is passed.
                var filter = await FilterRepository.ReadFilterForSubList(projectId, subListType, entityType, linkedCts.Token).ConfigureAwait(false);

                if (filter != null)
                {
                    // Same rule as ClearFilterForList: delete when no sort is set, otherwise keep
                    // the row's sort.
                    if (filter.SortBy == (int)SortOption.None)
                    {
                        await FilterRepository.Delete(filter, linkedCts.Token).ConfigureAwait(false);
                    }
                    else
                    {
                        filter.Filter = null;
                        await FilterRepository.Upsert(filter, linkedCts.Token).ConfigureAwait(false);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // do nothing on cancel
            }
        }

        #endregion

        #endregion
    }
}
