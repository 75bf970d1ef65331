/*
 * Keeps the local table of GUID lookup rows, replacing its whole contents on insert and matching
 * single records by ClientId.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using SQLite;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class GuidLookupRepository : BaseRepository<GuidLookup, Guid>, IGuidLookupRepository
    {
        public async Task InsertAll(List<GuidLookup> guids, CancellationToken token = default(CancellationToken))
        {
            // Existing rows are cleared before the insert transaction and outside it, so the table
            // ends up holding only the given list; an empty list leaves the table empty.
            await DeleteAll(token);

            await RunInTransaction(trans =>
            {
                foreach (GuidLookup g in guids)
                {
                    trans.Insert(g);
                }
            }, token).ConfigureAwait(false);
        }


        protected override Expression<Func<GuidLookup, bool>> FindQuery(GuidLookup item)
        {
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<GuidLookup, bool>> FindQueryById(Guid item)
        {
            return r => r.ClientId == item;
        }


    }
}
