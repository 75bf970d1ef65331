/*
 * Stores Bulletin rows under a Guid key; both lookups match on ClientId, so FindQuery(item) is the
 * same expression as FindQueryById(item.ClientId).
 */
using System;
using System.Linq.Expressions;
using Field.Models;
using Field.Mobile.Common.Repositories;
using IRepository = Field.Mobile.Common.Services.Interfaces.IRepository<Field.Models.Bulletin>;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class BulletinRepository : BaseRepository<Bulletin, Guid>, IBulletinRepository, IRepository
    {
        protected override Expression<Func<Bulletin, bool>> FindQuery(Bulletin item)
        {
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<Bulletin, bool>> FindQueryById(Guid item)
        {
            return b => b.ClientId.Equals(item);
        }
    }
}
