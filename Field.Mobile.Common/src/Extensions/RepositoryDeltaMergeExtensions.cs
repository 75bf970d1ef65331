using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;

namespace Field.Mobile.Common.Extensions
{
    public static class RepositoryDeltaMergeExtensions
    {
        /// <summary>
        /// Merges a pull that brings only the records changed since the last one, with the records
        /// the server deleted listed apart. The changed records are merged like one page of the
        /// server's list, so no other stored record is deleted; the stored records matching a
        /// deleted one are removed, unless they have changes not yet sent.
        /// </summary>
        public static async Task<MergeResult<TModel>> DeltaMerge<TModel>(this IRepository<TModel> repository, List<TModel> local, List<TModel> remote,
            List<TModel> deleted, CancellationToken token)
            where TModel : ISyncableModel
        {
            var result = await repository.Merge(local, remote, token, isPaginatedPull: true).ConfigureAwait(false);

            var comparer = RepositoryExtensions.SameRecord<TModel>();
            var deletedLocal = (local ?? new List<TModel>())
                .Where(l => (deleted ?? new List<TModel>()).Any(d => comparer.Equals(l, d)))
                .Where(l => !RepositoryExtensions.HasUnsentChanges(l))
                .ToList();

            var removed = deletedLocal.Any() ? await repository.DeleteMany(deletedLocal, token).ConfigureAwait(false) : 0;
            result.DeletedItems.AddRange(deletedLocal);
            result.MergeMessage += $", {removed} deleted on the server";
            return result;
        }
    }
}
