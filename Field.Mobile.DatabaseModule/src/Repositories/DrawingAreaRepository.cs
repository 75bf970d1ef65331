/*
 * Reads the DrawingArea rows of a project in ascending SortOrder from the local SQLite database
 * and deletes them in bulk. The Find predicates that the base repository uses match on Id alone.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using Field.Mobile.Common.Repositories;
using Field.Models.Drawings;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// Drawing Area repository class
    /// </summary>
	public class DrawingAreaRepository : BaseRepository<DrawingArea, long>, IDrawingAreaRepository
	{

        /// <summary>
        /// The ORDER BY returns areas by ascending SortOrder, so callers receive them in that order
        /// without sorting.
        /// </summary>
        public async Task<List<DrawingArea>> ReadAreasByProjectId(long projectId, CancellationToken token)
        {
            var sql = @"SELECT *
                        FROM DrawingArea
                        WHERE ProjectId == ?
                        Order by SortOrder asc";

            return await Query<DrawingArea>(sql, token, projectId).ConfigureAwait(false);
        }

        /// <summary>
        /// Removes every area of the project in a single statement and returns the int result of
        /// Execute.
        /// </summary>
        public async Task<int> DeleteAreasByProjectId(long projectId, CancellationToken token)
        {
            var sql = @"DELETE  
                        FROM DrawingArea
                        WHERE ProjectId == ?";

            return await Execute(sql, token, projectId).ConfigureAwait(false);
        }

        /// <summary>
        /// Matches purely by Id, whether or not the item has been saved.
        /// </summary>
        protected override Expression<Func<DrawingArea, bool>> FindQuery(DrawingArea item)
        {
            return  FindQueryById(item.Id);
        }

        protected override Expression<Func<DrawingArea, bool>> FindQueryById(long id)
        {
            return d => d.Id == id;
        }

    }
}
