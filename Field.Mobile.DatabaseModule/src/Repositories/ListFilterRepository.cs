/*
 * Reads saved list filters for a project and entity type, optionally narrowed by sub-list type;
 * the base repository identifies filters by their ClientId.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Models.Enums;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class ListFilterRepository : BaseRepository<ListFilter, Guid>, IListFilterRepository
    {
        /// <summary>
        /// Filters are matched on ClientId, the Guid key of this repository.
        /// </summary>
        protected override Expression<Func<ListFilter, bool>> FindQuery(ListFilter item)
        {
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<ListFilter, bool>> FindQueryById(Guid id)
        {
            return x => x.ClientId == id;
        }

        /// <summary>
        /// Returns the first matching row, or null when none match. With no ORDER BY, if several
        /// rows match, which one comes first is left to SQLite.
        /// </summary>
        public async Task<ListFilter> ReadFilterForList(int projectId, WorkItemEntityType entityType, CancellationToken token)
        {
            var sql = $@"SELECT *
                         FROM ListFilter
                         WHERE ProjectId = ? AND EntityType = ?";

            var results = await Query<ListFilter>(sql, token, projectId, entityType).ConfigureAwait(false);

            return results?.FirstOrDefault();
        }

        /// <summary>
        /// Like ReadFilterForList, but narrowed further by sub-list type; the entity type defaults
        /// to Issue, as in the interface.
        /// </summary>
        public async Task<ListFilter> ReadFilterForSubList(int projectId, SubListType subListType, 
            WorkItemEntityType entityType = WorkItemEntityType.Issue, CancellationToken token = default)
        {
            var sql = $@"SELECT *
                         FROM ListFilter
                         WHERE ProjectId = ? AND EntityType = ? AND SubListType = ?";

            // Arguments bind in order to the three ? placeholders: project, entity type, then
            // sub-list type.
            var results = await Query<ListFilter>(sql, token, projectId, entityType, subListType).ConfigureAwait(false);

            return results?.FirstOrDefault();
        }
    }
}
