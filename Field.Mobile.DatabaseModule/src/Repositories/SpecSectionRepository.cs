/*
 * Reads spec sections from the local database by id or by project, using raw SQL through the
 * repository base's Query helper. The two overrides give the base class an Id-only match, so an
 * item is found by its key and not by its other fields.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Linq.Expressions;
using System.Linq;
using System.Collections.Generic;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class SpecSectionRepository : BaseRepository<SpecSection, long>, ISpecSectionRepository
    {
        /// <summary>
        /// Gets the SpecSection for the passed in SpecSectionId
        /// </summary>
        public async Task<SpecSection> GetSpecSectionById(long? specSectionId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM SpecSection
                      WHERE Id == ?";

            var models = await Query<SpecSection>(sql, token, specSectionId).ConfigureAwait(false);
            // FirstOrDefault gives null, not an exception, when no row has this id.
            return models.FirstOrDefault();
        }

        /// <summary>
        /// Gets the SpecSections for the passed in ProjectId
        /// </summary>
        public async Task<List<SpecSection>> GetSpecSectionsByProjectId(int projectId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM SpecSection
                      WHERE ProjectId == ?";

            // Every section of the project is returned as stored; the query sets no order, so
            // callers can't rely on row order.
            var models = await Query<SpecSection>(sql, token, projectId).ConfigureAwait(false);
            return models;
        }

        protected override Expression<System.Func<SpecSection, bool>> FindQuery(SpecSection item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<System.Func<SpecSection, bool>> FindQueryById(long id)
        {
            return ss => ss.Id == id;
        }
    }
}
