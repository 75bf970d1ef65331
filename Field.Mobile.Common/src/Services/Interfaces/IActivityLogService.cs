/*
 * Declares a cancellable query for ActivityLog lists keyed by one entity id and a collection of
 * WorkItemEntityType values.
 */
using Field.DTOs.Enums;
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IActivityLogService
	{
		/// <summary>
		/// Omitted flags pass includeChangeLogs as true and includeProperties as false, and the
		/// token has no default.
		/// </summary>
		Task<List<ActivityLog>> GetActivityLogsAsync(long entityId, ICollection<WorkItemEntityType> entityTypes, CancellationToken cancellationToken, bool includeChangeLogs = true, bool includeProperties = false);
	}
}
