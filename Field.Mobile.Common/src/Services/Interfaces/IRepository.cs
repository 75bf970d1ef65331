/*
 * Declares the generic storage contract for syncable models, grouped into create, read, update,
 * delete and raw-query regions. Every write returns an awaitable int result, and most members take
 * a cancellation token.
 */
using Field.DTOs;
using Field.Models;
using Field.Mobile.Common.Sync;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IRepository<TModel> where TModel : ISyncableModel
    {
        #region Create Queries
        Task<int> Create(TModel item, CancellationToken token);
        Task<int> CreateAll(List<TModel> items, CancellationToken token);
        Task<int> UpdateAll(List<TModel> items, CancellationToken token);
        #endregion

        #region Read Queries
        /// <summary>
        /// The id is typed as object, so the key's type is left to the implementation.
        /// ReadByClientId looks up by the client Guid instead.
        /// </summary>
        Task<TModel> Read(object id, CancellationToken token = default);
        Task<TModel> ReadByClientId(Guid clientId, CancellationToken token = default);
        Task<List<TModel>> ReadAll(CancellationToken token);
        #endregion

        #region Update Queries
        Task<int> Update(TModel item, CancellationToken token);
        /// <summary>
        /// Unlike Update, the token here is optional.
        /// </summary>
        Task<int> Upsert(TModel item, CancellationToken token = default);
        Task<int> UpsertAll(List<TModel> items, CancellationToken token);
        #endregion

        #region Delete Queries
        Task<int> Delete(TModel item, CancellationToken token);
        Task<int> DeleteMany(List<TModel> items, CancellationToken token);
        Task<int> DeleteAll(CancellationToken token);
        #endregion

        #region Other
        /// <summary>
        /// Takes raw SQL with its values passed in args. T only needs a parameterless constructor,
        /// so results can be built into any row type, not only TModel.
        /// </summary>
        Task<List<T>> Query<T>(string sql, CancellationToken token, params object[] args) where T : new();
        Task<int> Execute(string sql, CancellationToken token, params object[] args);
        Task<int> RefreshAll(List<TModel> items, CancellationToken token);
        #endregion
    }
}
