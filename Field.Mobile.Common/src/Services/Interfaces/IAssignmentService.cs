/*
 * Declares cancellable Assignment lookups: one by a nullable Guid and an AssignmentType, one for
 * the current user, and sorted lists by project or by distribution group.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.BackgroundDownload;
using Field.Mobile.Common.Sync;
using Field.Models.Enums;
using Newtonsoft.Json;
using Syncfusion.SfListView.XForms;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IAssignmentService
	{
		Task<Assignment> GetAssignment(Guid? id, AssignmentType type, CancellationToken token = default);
		Task<Assignment> GetCurrentUserAssignment(CancellationToken token = default);
		/// <summary>
		/// The project list takes a ContactSortOption, a descending flag and an activeOnly switch,
		/// and every method here defaults its token.
		/// </summary>
		Task<List<Assignment>> GetAssignmentsByProjectId(int projectId, ContactSortOption sortBy, bool isDescendingSort, bool activeOnly, CancellationToken token = default);
		/// <summary>
		/// Unlike the project query, the distribution-group list has no activeOnly parameter, so it
		/// takes only the sort key and the direction.
		/// </summary>
		Task<List<Assignment>> GetAssignmentsByDistributionGroupId(Guid distributionGroupId, ContactSortOption sortBy, bool isDescendingSort, CancellationToken token = default);
	}
}
