/*
 * Declares per-project list settings: filters and sort settings for each WorkItemEntityType list,
 * separate filters for sub-lists chosen by SubListType, and save, read and clear calls. It also
 * derives organization ids from FilterProperties.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models.Enums;
using Field.Strings;
using Prism;
using Prism.Navigation;
using Syncfusion.DataSource.Extensions;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IListFilterService
	{
		Task<bool> IsListFiltered(int projectId, WorkItemEntityType entityType, CancellationToken token = default);

		/// <summary>
		/// Reads are generic in T while saves take a plain object, so the caller picks the filter
		/// type on both sides.
		/// </summary>
		Task<T> GetFilterForList<T>(int projectId, WorkItemEntityType entityType, CancellationToken token = default);

		/// <summary>
		/// Sub-list calls take a SubListType and an optional entityType that defaults to the enum's
		/// default value, and the save call puts the filter before the SubListType.
		/// </summary>
		Task<T> GetFilterForSubList<T>(int projectId, SubListType subListType, WorkItemEntityType entityType = default, CancellationToken token = default);

		Task<int> GetSortForList(int projectId, WorkItemEntityType entityType, CancellationToken token = default);

		Task SaveFilterForList(int projectId, WorkItemEntityType entityType, object filter, CancellationToken token = default);

		Task SaveFilterForSubList(int projectId, object filter, SubListType subListType, WorkItemEntityType entityType = default, CancellationToken token = default);

		/// <summary>
		/// Sort is stored as an int plus a descending flag, and the two are read back separately
		/// through GetSortForList and IsDecendingSort.
		/// </summary>
		Task SaveSortForList(int projectId, WorkItemEntityType entityType, int sortBy, bool isdecendingSort, CancellationToken token = default);

		Task<bool> IsDecendingSort(int projectId, WorkItemEntityType entityType, CancellationToken token = default);

		Task ClearFilterForList(int projectId, WorkItemEntityType entityType, CancellationToken token = default);

		Task ClearFilterForSubList(int projectId, SubListType subListType, WorkItemEntityType entityType = default, CancellationToken token = default);

		/// <summary>
		/// Returns a list of int ids built from FilterProperties for a ProjectIdentifier.
		/// </summary>
		Task<List<int>> GetOrganizationFilters(FilterProperties filterProperties, ProjectIdentifier projectIdentifier, CancellationToken token = default);

	}
}
