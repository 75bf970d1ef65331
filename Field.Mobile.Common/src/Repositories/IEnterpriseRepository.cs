/*
 * Declares enterprise data access, adding a read of the last sync app build number as a string,
 * with an optional token.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IEnterpriseRepository : IRepository<Enterprise>
	{
		Task<string> GetLastSyncAppBuildNumber(CancellationToken token = default);
	}
}
