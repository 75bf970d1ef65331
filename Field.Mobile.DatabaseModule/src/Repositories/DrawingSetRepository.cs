/*
 * Reads the drawing sets of a project from the DrawingSet table and matches records for the base
 * repository by Id.
 */
using Field.Mobile.Common.Repositories;
using Field.Models.Drawings;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class DrawingSetRepository : BaseRepository<DrawingSet, long>, IDrawingSetRepository
    {
        /// <summary>
        /// All sets of the project in database order; the query result is returned unchanged,
        /// without turning a null into an empty list.
        /// </summary>
        public async Task<List<DrawingSet>> GetDrawingSets(long projectId, CancellationToken token)
        {
            var sql = $@"SELECT *
                      FROM {nameof(DrawingSet)}
                      WHERE {nameof(DrawingSet.ProjectId)} == ?";
            return await Query<DrawingSet>(sql, token, projectId).ConfigureAwait(false);
        }
        /// <summary>
        /// Matching uses Id alone, so FindQuery ignores every other field of the item.
        /// </summary>
        protected override Expression<Func<DrawingSet, bool>> FindQuery(DrawingSet item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<DrawingSet, bool>> FindQueryById(long id)
        {
            return d => d.Id == id;
        }
    }
}
