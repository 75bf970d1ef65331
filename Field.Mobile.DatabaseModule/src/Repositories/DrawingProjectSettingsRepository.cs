/*
 * Reads the per-project drawing settings rows in the DrawingProjectSettings table and matches
 * records for the base repository by Id.
 */
using Field.Mobile.Common.Repositories;
using Field.Models.Drawings;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class DrawingProjectSettingsRepository : BaseRepository<DrawingProjectSettings, long>, IDrawingProjectSettingsRepository
    {
        /// <summary>
        /// Returns the first settings row for the project, or null when there is none; if several
        /// rows share a ProjectId, there is no ORDER BY, so the database decides which comes first.
        /// </summary>
        public async Task<DrawingProjectSettings> ReadProjectSettingsByProjectId(long projectId, CancellationToken token)
        {
            var sql = $@"SELECT *
                        FROM {nameof(DrawingProjectSettings)}
                        WHERE {nameof(DrawingProjectSettings.ProjectId)} == ?";
            return (await Query<DrawingProjectSettings>(sql, token, projectId).ConfigureAwait(false)).FirstOrDefault();
        }

        /// <summary>
        /// Matching uses Id alone; every other field of the item is ignored.
        /// </summary>
        protected override Expression<Func<DrawingProjectSettings, bool>> FindQuery(DrawingProjectSettings item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<DrawingProjectSettings, bool>> FindQueryById(long id)
        {
            return d => d.Id == id;
        }
    }
}
