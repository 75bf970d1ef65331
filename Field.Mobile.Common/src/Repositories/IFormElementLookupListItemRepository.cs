/*
 * Declares lookup list item access with one query that returns items for a list of nullable lookup
 * list Guids; the token is optional.
 */
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IFormElementLookupListItemRepository : IRepository<FormElementLookupListItem>
	{
		Task<List<FormElementLookupListItem>> GetLookupListItemsForLookupListIds(
			List<Guid?> lookupListItemIds,
			CancellationToken token = default);
	}
}
