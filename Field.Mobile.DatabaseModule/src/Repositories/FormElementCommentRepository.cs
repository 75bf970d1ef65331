/*
 * Reads the comments of form elements from the FormElementComment table, either all comments of
 * one form instance or one comment by its string Id. The repository key is the ClientId Guid,
 * which FindQuery and FindQueryById both match.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class FormElementCommentRepository : BaseRepository<FormElementComment, Guid>, IFormElementCommentRepository
    {
        public async Task<List<FormElementComment>> ReadFormElementCommentsForFormInstanceId(Guid id, CancellationToken token = default)
        {
            var sql = $@"SELECT *
                      FROM FormElementComment
                      WHERE FormInstanceId == ?";

            var results = await Query<FormElementComment>(sql, token, id).ConfigureAwait(false);
            return results ?? new List<FormElementComment>();
        }

        /// <summary>
        /// Id here is a string column separate from the ClientId key; the first match is returned,
        /// or null.
        /// </summary>
        public async Task<FormElementComment> ReadFormElementCommentById(string id, CancellationToken token = default)
        {
            var sql = $@"SELECT *
                      FROM FormElementComment
                      WHERE Id == ?";

            var results = await Query<FormElementComment>(sql, token, id).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }

        protected override Expression<Func<FormElementComment, bool>> FindQuery(FormElementComment item)
        {
            return x => (x.ClientId == item.ClientId);
        }

        protected override Expression<Func<FormElementComment, bool>> FindQueryById(Guid id)
        {
            return x => x.ClientId == id;
        }
    }
}
