/*
 * Queries the Drawing table by Id, by project, or by project and discipline, each as a single
 * parameterised SELECT with no joins, and matches records for the base repository by Id.
 */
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
    public class DrawingRepository : BaseRepository<Drawing, long>, IDrawingRepository
    {
        /// <summary>
        /// Returns the first row with the given Id, or null when no row matches.
        /// </summary>
        public async Task<Drawing> GetDrawingById(long? drawingId, CancellationToken token)
        {
            var sql = $@"SELECT *
                      FROM {nameof(Drawing)}
                      WHERE {nameof(Drawing.Id)} == ?";
            return (await Query<Drawing>(sql, token, drawingId).ConfigureAwait(false)).FirstOrDefault();
        }

        /// <summary>
        /// All drawings of the project in database order; the query result is returned unchanged.
        /// </summary>
        public async Task<List<Drawing>> GetDrawingsByProjectId(long projectId, CancellationToken token)
        {
            var sql = $@"SELECT *
                      FROM {nameof(Drawing)}
                      WHERE {nameof(Drawing.ProjectId)} == ?";
            return await Query<Drawing>(sql, token, projectId).ConfigureAwait(false);
        }

        /// <summary>
        /// Filters by project and discipline but not by area, across the whole project. The
        /// discipline test uses =, which SQLite treats the same as ==.
        /// </summary>
        public async Task<List<Drawing>> GetDrawingsByDiscipline(long projectId, long drawingDisciplineId, CancellationToken token)
        {
            var sql = $@"SELECT *
                      FROM {nameof(Drawing)}
                      WHERE {nameof(Drawing.ProjectId)} == ?
                      AND DrawingDisciplineId = ?";
            return await Query<Drawing>(sql, token, projectId, drawingDisciplineId);
        }

        /// <summary>
        /// An item is located by its Id alone.
        /// </summary>
        protected override Expression<Func<Drawing, bool>> FindQuery(Drawing item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<Drawing, bool>> FindQueryById(long id)
        {
            return d => d.Id == id;
        }
    }
}
