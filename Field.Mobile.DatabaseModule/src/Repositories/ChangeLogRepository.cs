/*
 * Reads and deletes ChangeLog rows that belong to an entity by joining through ActivityLog,
 * because the entity id is stored on the activity log and not on the change log. Reads go through
 * the base class Query. Deletion can also run on a caller's SQLiteConnection so that it takes part
 * in that caller's transaction. Lookups by item and by id both match on the integer Id.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class ChangeLogRepository : BaseRepository<ChangeLog, int>, IChangeLogRepository
    {
        public async Task<List<ChangeLog>> ReadChangeLogs(long entityId, CancellationToken token)
        {
            string sql = @"SELECT c.*
                      FROM ChangeLog c, ActivityLog a
                      WHERE a.EntityId == ? AND c.ActivityLogId == a.Id
                      ORDER BY c.ActivityLogId DESC";
            // Returns the change logs of every activity log whose EntityId matches, with the
            // highest ActivityLogId first; a null result becomes an empty list.
            List<ChangeLog> results = await Query<ChangeLog>(sql, token, entityId).ConfigureAwait(false);

            return results?.Cast<ChangeLog>().ToList() ?? new List<ChangeLog>();
        }

        public async Task<int> DeleteChangeLogs(long entityId, CancellationToken token, SQLiteConnection transaction = null, ICollection<WorkItemEntityType> entityTypes = null)
        {
            string changeLogSql = @"SELECT cl.*
                                  FROM ChangeLog cl JOIN ActivityLog al 
                                    ON cl.ActivityLogId = al.Id
                                  WHERE EntityId = ?";
            // Arguments follow placeholder order: entityId first, then one integer per entity
            // type; with two types the filter reads IN (?,?) and the args are entityId followed by
            // both enum values cast to int.
            var args = new List<object> { entityId };
            if (!entityTypes.IsNullOrEmpty())
            {
                changeLogSql += $" AND al.EntityTypeId IN ({string.Join(",", entityTypes.Select(x => "?"))})";
                args.AddRange(entityTypes.Select(x => (object)(int)x));
            }

            // When a transaction connection is given, both the lookup and the delete run on it, so
            // they see and change the caller's uncommitted state.
            List<ChangeLog> changeLogs = transaction?.Query<ChangeLog>(changeLogSql, args.ToArray())
                                         ?? await Query<ChangeLog>(changeLogSql, token, args.ToArray()).ConfigureAwait(false);

            // SQLite's DELETE cannot join, so the Ids of the matching rows are collected first and
            // then removed with one placeholder per Id.
            List<int> logIds = changeLogs.Select(x => x.Id).ToList();
            string logIdsAsStatement = string.Join(",", logIds.Select(x => "?"));
            string deleteSql = $@"DELETE
                               FROM ChangeLog
                               WHERE Id IN ({logIdsAsStatement})";
            object[] logIdArgs = logIds.Cast<object>().ToArray();

            return transaction != null
                ? transaction.Execute(deleteSql, logIdArgs)
                : await Execute(deleteSql, token, logIdArgs).ConfigureAwait(false);
        }

        protected override Expression<System.Func<ChangeLog, bool>> FindQuery(ChangeLog item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<System.Func<ChangeLog, bool>> FindQueryById(int Id)
        {
            return a => a.Id == Id;
        }

    }
}
