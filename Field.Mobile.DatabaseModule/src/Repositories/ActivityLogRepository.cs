/*
 * Reads an entity's ActivityLog rows newest first, optionally narrowed to a set of entity types,
 * and deletes them together with their dependent property and change-log rows.
 * ReadHighlightHistory left-joins the properties and copies each joined Name and Value onto
 * PropertyName and PropertyValue. DeleteActivityLogsForEntity depends on the two repositories that
 * Unity injects as properties, and it passes them the same transaction and type filter.
 * AddEntityTypes is the shared helper that appends the entity-type filter to each query.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using Field.DTOs.Enums;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class ActivityLogRepository : BaseRepository<ActivityLog, long>, IActivityLogRepository
    {
        /// <summary>
        /// Set by Unity property injection. DeleteActivityLogsForEntity calls it directly, so it
        /// has to be set before that method runs.
        /// </summary>
        [Dependency]
        public IActivityLogPropertyRepository ActivityLogPropertyRepository { get; set; }

        [Dependency]
        public IChangeLogRepository ChangeLogRepository { get; set; }

        protected override Expression<Func<ActivityLog, bool>> FindQuery(ActivityLog item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<ActivityLog, bool>> FindQueryById(long Id)
        {
            return (a => a.Id == Id);
        }

        /// <summary>
        /// A null or empty entityTypes adds no type filter. Rows come back ordered by ActivityTime
        /// descending, and a null result becomes an empty list.
        /// </summary>
        public async Task<List<ActivityLog>> ReadActivityLogs(long entityId, ICollection<WorkItemEntityType> entityTypes, CancellationToken token)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT * FROM ActivityLog WHERE EntityId == ?");
            AddEntityTypes(sb, entityTypes);
            sb.Append(" ORDER BY ActivityTime Desc");

            var results = await Query<ActivityLog>(sb.ToString(), token, entityId).ConfigureAwait(false);
            return results ?? new List<ActivityLog>();
        }

        /// <summary>
        /// A simple reference here. Had to add the Name alias so it would recognize the Type, then after result copypasta it over to PropertyName
        /// </summary>
        internal class JoinedActivityLog : ActivityLog
        {
            public JoinedActivityLog() { }
            /// <summary>
            /// Name and Value take the aliased alp columns, because rows are mapped onto properties
            /// by column name.
            /// </summary>
            public string Name { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// The left join returns one row per property. A log with two properties appears twice, and
        /// a log with none appears once with null Name and Value.
        /// </summary>
        public async Task<List<ActivityLog>> ReadHighlightHistory(long entityId, ICollection<WorkItemEntityType> entityTypes, CancellationToken token)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"SELECT al.*, alp.Name as Name, alp.Value as Value ");
            sb.Append($"FROM ActivityLog al ");
            sb.Append("LEFT JOIN ActivityLogProperty alp ON al.Id == alp.ActivityLogId ");
            sb.Append("WHERE al.EntityId == ?");
            // Passing "al" qualifies EntityTypeId with the ActivityLog alias, because this query
            // reads from two tables.
            AddEntityTypes(sb, entityTypes, "al");
            sb.Append(" ORDER BY ActivityTime Desc");

            IEnumerable<JoinedActivityLog> results = await Query<JoinedActivityLog>(sb.ToString(), token, entityId).ConfigureAwait(false);

            if (results == null)
            {
                return new List<ActivityLog>();
            }

            //Copy pasta the Name/Value to their respective ActivityLog properties
            results.ToList().ForEach(a => a.PropertyName = a.Name);
            // ToList copies the sequence but not the JoinedActivityLog objects in it, so setting
            // properties through the copy changes the same objects that are cast and returned
            // below.
            results.ToList().ForEach(a => a.PropertyValue = a.Value);

            return results.Cast<ActivityLog>().ToList();
        }

        /// <summary>
        /// Returns null when no row has this Id or when the query helper returns null.
        /// </summary>
        public async Task<ActivityLog> ReadActivityLogById(long activityLogId, CancellationToken token)
        {
            string sql = @"SELECT * 
                         FROM ActivityLog
                         WHERE Id = ?";

            var results = await Query<ActivityLog>(sql, token, activityLogId).ConfigureAwait(false);

            return results?.FirstOrDefault() as ActivityLog;
        }

        public async Task<int> DeleteActivityLogsForEntity(long entityId, ICollection<WorkItemEntityType> entityTypes, CancellationToken token,
            SQLiteConnection transaction = null)
        {
            // Properties and change logs of the same entity types are deleted first, while the
            // ActivityLog rows their subqueries join against still exist; the returned count adds up
            // rows from all three tables.
            int deleteCount = await ActivityLogPropertyRepository.DeleteActivityLogPropertiesForEntity(entityId, token, transaction, entityTypes)
                .ConfigureAwait(false);
            deleteCount += await ChangeLogRepository.DeleteChangeLogs(entityId, token, transaction, entityTypes).ConfigureAwait(false);

            StringBuilder sb = new StringBuilder(@"DELETE
                                          FROM ActivityLog
                                          WHERE EntityId = ?");
            // No alias is needed here because the DELETE touches only ActivityLog.
            AddEntityTypes(sb, entityTypes);
            string sql = sb.ToString();

            // Uses the caller's transaction connection when one is given and the async base
            // Execute otherwise. The count is added to the property and change-log deletions.
            deleteCount += transaction != null ? transaction.Execute(sql, entityId) : await Execute(sql, token, entityId).ConfigureAwait(false);
            return deleteCount;
        }

        /// <summary>
        /// Appends " AND [alias.]EntityTypeId IN (...)" with the enum integer values written
        /// straight into the SQL rather than as parameters. Nothing is appended when the collection
        /// is null or empty.
        /// </summary>
        private void AddEntityTypes(StringBuilder builder, ICollection<WorkItemEntityType> entityTypes, string alias = null)
        {
            if (!entityTypes.IsNullOrEmpty())
            {
                builder.Append(" AND " + (alias != null ? $"{alias}." : "") + "EntityTypeId IN (");
                // Distinct is needed because commas are placed by comparing each item with Last().
                // With repeated values such as 3,5,3 the first 3 would equal the last one and lose
                // its comma, while after Distinct the values 3,5 give "IN (3,5)".
                entityTypes = entityTypes.Distinct().ToList();
                foreach (WorkItemEntityType type in entityTypes)
                {
                    builder.Append(String.Format("{0}", (int)type));
                    if (entityTypes.Last() != type)
                    {
                        builder.Append(",");
                    }
                }
                builder.Append(")");
            }
        }
    }
}
