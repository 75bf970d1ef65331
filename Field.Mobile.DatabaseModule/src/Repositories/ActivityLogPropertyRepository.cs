/*
 * Reads and deletes ActivityLogProperty rows through the BaseRepository query helpers, selecting
 * them either by one activity log id or by every activity log that belongs to an entity. Deleting
 * is done in two steps: the matching property rows are selected first, optionally narrowed by
 * entity type and run on a caller's transaction connection, and then one DELETE removes them by
 * Id. FindQuery and FindQueryById give the base class a predicate that matches on Id.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class ActivityLogPropertyRepository : BaseRepository<ActivityLogProperty, Int32>, IActivityLogPropertyRepository
    {
        /// <summary>
        /// Gives back an empty list, never null, when the query helper returns null.
        /// </summary>
        public async Task<List<ActivityLogProperty>> ReadActivityLogProperties(long activityLogId, CancellationToken token)
        {
            string sql = @"SELECT *
                      FROM ActivityLogProperty
                      WHERE ActivityLogId == ?";
            var results = await Query<ActivityLogProperty>(sql, token, activityLogId).ConfigureAwait(false);
            if (results == null)
            {
                return new List<ActivityLogProperty>();
            }
            return results.Cast<ActivityLogProperty>().ToList();
        }

        public async Task<List<ActivityLogProperty>> ReadEntityActivityLogProperties(long entityId,
                                                                                     CancellationToken token)
        {
            // The implicit join collects the properties of every ActivityLog whose EntityId
            // matches, with no filter on entity type.
            string sql = @"SELECT al.*
                      FROM ActivityLogProperty al, ActivityLog a
                      WHERE a.EntityId == ? AND al.ActivityLogId == a.Id";
            var results = await Query<ActivityLogProperty>(sql, token, entityId).ConfigureAwait(false);
            if (results == null)
            {
                return new List<ActivityLogProperty>();
            }
            return results.Cast<ActivityLogProperty>().ToList();
        }

        public async Task<int> DeleteActivityLogPropertiesForEntity(long entityId, CancellationToken token, SQLiteConnection transaction = null, ICollection<WorkItemEntityType> entityTypes = null)
        {
            string activityLogPropSql = @"SELECT alp.*
                                        FROM ActivityLogProperty alp JOIN ActivityLog al 
                                          ON alp.ActivityLogId = al.Id
                                        WHERE EntityId = ?";
            var args = new List<object> { entityId };
            if (!entityTypes.IsNullOrEmpty())
            {
                // Adds one "?" per entity type, so two types give " AND al.EntityTypeId IN (?,?)".
                // The enum values are added to args as ints after entityId, in the same order as
                // the placeholders.
                activityLogPropSql += $" AND al.EntityTypeId IN ({string.Join(",", entityTypes.Select(x => "?"))})";
                args.AddRange(entityTypes.Select(x => (object)(int)x));
            }
            // When a transaction connection is passed in, the synchronous Query on it is used. The
            // async base Query runs only when transaction is null or its Query returned null.
            var activityLogProperties = transaction?.Query<ActivityLogProperty>(activityLogPropSql, args.ToArray())
                ?? await Query<ActivityLogProperty>(activityLogPropSql, token, args.ToArray()).ConfigureAwait(false);
            // The Ids of the selected property rows are both the placeholders and the arguments of
            // the DELETE, so three rows give "IN (?,?,?)".
            var logIds = activityLogProperties.Select(x => (object)x.Id).ToArray();
            var logIdsAsStatement = string.Join(",", logIds.Select(x => "?"));

            string deleteSql = $@"DELETE
                         FROM ActivityLogProperty
                         WHERE Id IN ({logIdsAsStatement})";

            // Makes the same connection choice as the select, so both statements run on the
            // caller's transaction when one is supplied.
            int deleteCount =  transaction != null ?
                transaction.Execute(deleteSql, logIds) :
                await Execute(deleteSql, token, logIds).ConfigureAwait(false);

            return deleteCount;
        }

        /// <summary>
        /// Finding an item comes down to matching its Id.
        /// </summary>
        protected override Expression<Func<ActivityLogProperty, bool>> FindQuery(ActivityLogProperty item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<ActivityLogProperty, bool>> FindQueryById(int id)
        {
            return (a => a.Id == id);
        }
    }
}
