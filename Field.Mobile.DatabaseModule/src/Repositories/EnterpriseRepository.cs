/*
 * Stores Enterprise rows, found by their Id, and reads the app build number saved at the last sync
 * from the first stored enterprise.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class EnterpriseRepository : BaseRepository<Enterprise, int>, IEnterpriseRepository
    {
        /// <summary>
        /// Reads all enterprises and takes the first one's LastSyncBuildNumber. If none are stored,
        /// it returns an empty string rather than null.
        /// </summary>
        public async Task<string> GetLastSyncAppBuildNumber(CancellationToken token = default(CancellationToken))
        {
            var enterprises = await ReadAll(token).ConfigureAwait(false);

            if (!enterprises.IsNullOrEmpty())
            {
                return enterprises.FirstOrDefault().LastSyncBuildNumber;
            }

            return string.Empty;
        }

        protected override Expression<Func<Enterprise, bool>> FindQuery(Enterprise item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<Enterprise, bool>> FindQueryById(int id)
        {
            return e => e.Id == id;
        }
    }
}
