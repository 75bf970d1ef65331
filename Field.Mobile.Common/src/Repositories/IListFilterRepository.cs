/*
 * Declares list filter data access. It reads the ListFilter for a project and work item entity
 * type, or for a sub-list type whose entity type defaults to Issue.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using MappableEnums = Field.Models.Enums;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
	public interface IListFilterRepository : IRepository<ListFilter>
	{
		Task<ListFilter> ReadFilterForList(
			int projectId,
			WorkItemEntityType entityType,
			CancellationToken token = default);

		Task<ListFilter> ReadFilterForSubList(
			int projectId,
			MappableEnums.SubListType subListType,
			WorkItemEntityType entityType = WorkItemEntityType.Issue,
			CancellationToken token = default);
	}
}
