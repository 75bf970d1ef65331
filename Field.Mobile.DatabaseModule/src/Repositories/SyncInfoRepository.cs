/*
 * Keeps sync bookkeeping records, expected to be one per sync key and user pair, and identified by
 * a ClientId Guid. The lookup treats duplicates as an error: it deletes every matching row and
 * throws, so a later lookup for the same pair returns null.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class SyncInfoRepository : BaseRepository<SyncInfo, Guid>, ISyncInfoRepository
    {
        public async Task<SyncInfo> GetSyncInfoBySyncKeyAndUserId(string syncKey, Guid userId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM SyncInfo
                         WHERE SyncKey == ? AND UserId == ?";
            var infos = await Query<SyncInfo>(sql, token, new object[] { syncKey, userId });
            // A null query result is passed straight back as null.
            if (infos == null)
            {
                return null;
            }
            // Example: with two rows for the same key and user, both are deleted one at a time
            // outside any transaction, and then IndexOutOfRangeException is thrown instead of
            // returning either row.
            if (infos.Count() > 1)
            {
                foreach (var info in infos.ToList())
                {
                    await Delete(info, token);
                }
                throw new IndexOutOfRangeException("Too many entries for the given sync key, removed sync entries.");
            }
            return infos.FirstOrDefault();
        }
        protected override Expression<Func<SyncInfo, bool>> FindQuery(SyncInfo item)
        {
            return FindQueryById(item.ClientId);
        }
        protected override Expression<Func<SyncInfo, bool>> FindQueryById(Guid id)
        {
            return si => si.ClientId == id;
        }
    }
}
