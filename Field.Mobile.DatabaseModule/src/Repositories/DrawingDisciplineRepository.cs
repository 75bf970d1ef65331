/*
 * Reads DrawingDiscipline rows from the local SQLite database, either one discipline by Id or all
 * disciplines of a project, and deletes a project's disciplines in bulk. Each query is
 * parameterised SQL sent through the base Query or Execute helpers. The Find predicates that the
 * base repository uses match on Id alone.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models.Drawings;
using System.Linq;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// Document Discipline is a unique aspect of Drawings feature in Field.
    /// It is basically a categorization of drawings and exclusive to drawing PDF files.
    /// </summary>
	public class DrawingDisciplineRepository : BaseRepository<DrawingDiscipline, long>, IDrawingDisciplineRepository
	{
        /// <summary>
        /// Returns the first discipline with this Id, or null when none exists.
        /// </summary>
        public async Task<DrawingDiscipline> GetDrawingDiscipline(long disciplineId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM DrawingDiscipline
                      WHERE Id == ?
                      Order by SortOrder asc";

            var results = await Query<DrawingDiscipline>(sql, token, disciplineId).ConfigureAwait(false);

            return results.FirstOrDefault();
        }

        /// <summary>
        /// Unlike the area query, this one has no ORDER BY, so rows come back in whatever order
        /// SQLite produces.
        /// </summary>
        public async Task<List<DrawingDiscipline>> GetDrawingDisciplines(long projectId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM DrawingDiscipline
                      WHERE ProjectId == ?";

            var results = await Query<DrawingDiscipline>(sql, token, projectId).ConfigureAwait(false);

            return results;
        }

        /// <summary>
        /// Removes every discipline of the project in a single statement and returns the int result
        /// of Execute.
        /// </summary>
        public async Task<int> DeleteDisciplinesByProjectId(long projectId, CancellationToken token)
        {
            var sql = @"DELETE  
                        FROM DrawingDiscipline
                        WHERE ProjectId == ?";

            return await Execute(sql, token, projectId).ConfigureAwait(false);
        }

        /// <summary>
        /// Matches purely by Id, whether or not the item has been saved.
        /// </summary>
        protected override Expression<Func<DrawingDiscipline, bool>> FindQuery(DrawingDiscipline item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<DrawingDiscipline, bool>> FindQueryById(long id)
        {
            return d => d.Id == id;
        }
    }
}
