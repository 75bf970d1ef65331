/*
 * Repository for BackendVersion rows keyed by int Id. It reads the first stored row, and upserts
 * match an existing row by that Id.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
    public class SystemSyncRepository : BaseRepository<BackendVersion,int>, ISystemSyncRepository
    {
        public async Task<BackendVersion> ReadBackendVersion(CancellationToken token = default)
        {
            const string sql = @"SELECT *
                      FROM BackendVersion";
            var results = await Query<BackendVersion>(sql, token).ConfigureAwait(false);
            // When there are no rows, or when the query fails and Query returns its empty list,
            // FirstOrDefault yields null rather than a new BackendVersion.
            return results == null ? new BackendVersion() : results.FirstOrDefault();
        }

        protected override Expression<Func<BackendVersion, bool>> FindQuery(BackendVersion item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<BackendVersion, bool>> FindQueryById(int item)
        {
            // Because FindQuery delegates here, Read must receive a boxed int.
            return syncMetadata => syncMetadata.Id == item;
        }
    }
}
