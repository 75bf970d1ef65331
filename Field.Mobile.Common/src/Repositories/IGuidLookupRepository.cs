/*
 * Declares GuidLookup data access, adding a bulk insert of a list of lookups with an optional
 * token.
 */
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Mobile.Common.Repositories
{
	public interface IGuidLookupRepository : IRepository<GuidLookup>
	{
		Task InsertAll(List<GuidLookup> guids, CancellationToken token = default);
	}
}
