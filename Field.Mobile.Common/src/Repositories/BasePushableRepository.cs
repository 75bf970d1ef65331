using Field.Models;
using SQLite;
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public abstract class BasePushableRepository<TModel, TId> : BaseRepository<TModel, TId>
        where TModel: OfflineModelBase, new()
    {
        // we don't have a CSharp ORM so this has to be stringy
        public async Task<System.Collections.Generic.IEnumerable<TModel>> GetAllPendingSend(CancellationToken token)
        {
            // The table name is the model's type name, which assumes each model maps to a table of
            // the same name.
            var sql = @"SELECT * 
                      FROM " + typeof(TModel).Name + @" 
                      WHERE IsPendingSend == 1";

            var results = await Query<TModel>(sql, token).ConfigureAwait(false);
            // Callers always get a collection, never null, even when Query returns null.
            return results ?? new System.Collections.Generic.List<TModel>();
        }

        // we don't have a CSharp ORM so this has to be stringy
        public async Task<System.Collections.Generic.IEnumerable<TModel>> GetAllPendingDelete(CancellationToken token)
        {
            var sql = @"SELECT * 
                      FROM " + typeof(TModel).Name + @"
                      WHERE IsPendingDelete == 1";

            var results = await Query<TModel>(sql, token).ConfigureAwait(false);
            return results ?? new System.Collections.Generic.List<TModel>();
        }

        // we don't have a CSharp ORM so this has to be stringy
        public async Task<System.Collections.Generic.IEnumerable<TModel>> GetAllFailedToSend(CancellationToken token)
        {
            var sql = @"SELECT * 
                      FROM " + typeof(TModel).Name + @"
                      WHERE HasSendError == 1";

            var results = await Query<TModel>(sql, token).ConfigureAwait(false);
            return results ?? new System.Collections.Generic.List<TModel>();
        }

        // we don't have a CSharp ORM so this has to be stringy-ish expressions
        public async Task UpdateFailedToSend(Guid clientId, CancellationToken token)
        {
            // The find and the update run in a single transaction, so no other write can fall
            // between reading the row and saving it.
            await RunInTransaction(trans =>
            {
                var item = trans.Find<TModel>(record => record.ClientId.Equals(clientId));
                // An unknown clientId is ignored and nothing is written.
                if (item is null) return;
                item.MarkAsFailedSend();
                trans.Update(item);
            }, token).ConfigureAwait(false);
        }
    }
}
