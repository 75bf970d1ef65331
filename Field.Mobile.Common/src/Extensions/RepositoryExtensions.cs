using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;

namespace Field.Mobile.Common.Extensions
{
    /// <summary>
    /// Brings the stored records of a pull up to the server's list. A local and a remote record
    /// are the same record when the model's Equals says so (its key); for a model without an
    /// Equals of its own, when their server Id (not 0) or ClientId is the same, as the
    /// repositories' FindQuery match a stored row. A remote record takes the
    /// place of its local one, keeping the local ClientId; a new remote record is created (or
    /// updated, where another pull stored it since the local list was read); a local
    /// record the server no longer lists is deleted. A local record with changes not yet sent
    /// (pending send or delete, or refused by the server) is left as it is, so the next push and
    /// the unsent items still have it.
    /// </summary>
    public static class RepositoryExtensions
    {
        /// <summary>
        /// Merges against every stored record of the type.
        /// </summary>
        public static async Task<string> SimpleMerge<TModel>(this IRepository<TModel> repository, List<TModel> remote, CancellationToken token)
            where TModel : ISyncableModel
        {
            var local = await repository.ReadAll(token).ConfigureAwait(false);
            return await repository.SimpleMerge(local, remote, token).ConfigureAwait(false);
        }

        public static Task<string> SimpleMerge<TModel>(this IRepository<TModel> repository, List<TModel> local, List<TModel> remote, CancellationToken token)
            where TModel : ISyncableModel
        {
            return repository.SimpleMergePerformant(local, remote, token);
        }

        /// <summary>
        /// The same merge written in three batches. A paginated pull brings one page of the
        /// server's list, so nothing is deleted. Unless allowMultipleEntityValues, a record listed
        /// twice by the server is merged once.
        /// </summary>
        public static async Task<string> SimpleMergePerformant<TModel>(this IRepository<TModel> repository, List<TModel> local, List<TModel> remote,
            CancellationToken token, bool isPaginatedPull = false, bool allowMultipleEntityValues = false)
            where TModel : ISyncableModel
        {
            var result = await repository.Merge(local, remote, token, isPaginatedPull, allowMultipleEntityValues).ConfigureAwait(false);
            return result.MergeMessage;
        }

        /// <summary>
        /// The merge itself; the result names the records it created, updated and deleted.
        /// </summary>
        public static async Task<MergeResult<TModel>> Merge<TModel>(this IRepository<TModel> repository, List<TModel> local, List<TModel> remote,
            CancellationToken token, bool isPaginatedPull = false, bool allowMultipleEntityValues = false)
            where TModel : ISyncableModel
        {
            var comparer = SameRecord<TModel>();
            var unmatched = (local ?? new List<TModel>()).ToList();
            var result = new MergeResult<TModel>();
            var merged = new List<TModel>();

            foreach (var remoteItem in remote ?? new List<TModel>())
            {
                if (!allowMultipleEntityValues && merged.Any(m => comparer.Equals(m, remoteItem)))
                {
                    continue;
                }
                merged.Add(remoteItem);

                var localItem = unmatched.FirstOrDefault(l => comparer.Equals(l, remoteItem));
                if (localItem == null)
                {
                    result.CreatedItems.Add(remoteItem);
                    continue;
                }

                unmatched.Remove(localItem);
                if (!HasUnsentChanges(localItem))
                {
                    remoteItem.ClientId = localItem.ClientId;
                    result.UpdatedItems.Add(remoteItem);
                }
            }

            if (!isPaginatedPull)
            {
                result.DeletedItems.AddRange(unmatched.Where(l => !HasUnsentChanges(l)));
            }

            token.ThrowIfCancellationRequested();
            var created = result.CreatedItems.Any() ? await repository.UpsertAll(result.CreatedItems, token).ConfigureAwait(false) : 0;
            var updated = result.UpdatedItems.Any() ? await repository.UpdateAll(result.UpdatedItems, token).ConfigureAwait(false) : 0;
            var deleted = result.DeletedItems.Any() ? await repository.DeleteMany(result.DeletedItems, token).ConfigureAwait(false) : 0;

            result.MergeMessage = $"Merged {typeof(TModel).Name}: {created} created, {updated} updated, {deleted} deleted";
            return result;
        }

        /// <summary>
        /// The model's own Equals where it has one, else the match by server Id or ClientId.
        /// </summary>
        internal static IEqualityComparer<TModel> SameRecord<TModel>() where TModel : ISyncableModel
        {
            if (typeof(TModel).GetMethod(nameof(Equals), new[] { typeof(object) })?.DeclaringType != typeof(object))
            {
                return EqualityComparer<TModel>.Default;
            }
            var id = typeof(TModel).GetProperty("Id");
            var none = id != null && id.PropertyType.IsValueType ? Activator.CreateInstance(id.PropertyType) : null;
            return new ByIdOrClientId<TModel>((a, b) => a.ClientId == b.ClientId
                || (id != null && !Equals(id.GetValue(a), none) && Equals(id.GetValue(a), id.GetValue(b))));
        }

        sealed class ByIdOrClientId<TModel> : IEqualityComparer<TModel>
        {
            readonly Func<TModel, TModel, bool> _same;

            public ByIdOrClientId(Func<TModel, TModel, bool> same)
            {
                _same = same;
            }

            public bool Equals(TModel x, TModel y) => _same(x, y);

            public int GetHashCode(TModel obj) => 0;
        }

        internal static bool HasUnsentChanges(ISyncableModel item)
        {
            return item is OfflineModelBase offline && (offline.IsPendingSend || offline.HasSendError || offline.IsPendingDelete);
        }
    }
}
