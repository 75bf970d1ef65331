/*
 * Generic SQLite-backed repository that derived classes complete by supplying two predicates: one
 * that matches the stored row for an incoming item and one that matches by key. Every operation
 * first asks the injected LocalDatabase for a connection, and when that is null it returns zero,
 * an empty list or null without touching the database. Bulk writes run inside RunInTransaction,
 * and on a SQLiteException they fall back to per-record calls, recreating the table first when the
 * error text reports a missing column. Create, Delete, ReadAll, Query and both Execute methods log
 * and swallow any exception. Most methods check the cancellation token only after the database
 * work, so OperationCanceledException can follow a write that already completed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using SQLite;
using Unity;

namespace Field.Mobile.Common.Repositories
{
    public abstract class BaseRepository<TModel, TId> : IRepository<TModel> where TModel : ModelBase, new()
    {
        /// <summary>
        /// InsertOrReplace runs this inside its transaction to decide between updating an existing
        /// row and inserting a new one.
        /// </summary>
        protected abstract Expression<Func<TModel, bool>> FindQuery(TModel item);
        /// <summary>
        /// Read casts its object id to TId before calling this, so the id must already be boxed as
        /// exactly TId.
        /// </summary>
        protected abstract Expression<Func<TModel, bool>> FindQueryById(TId item);

        /// <summary>
        /// Unity fills these by property injection; an instance not built by the container has them
        /// null, and every database call then fails on LocalDatabase.
        /// </summary>
        [Dependency]
        public ILocalDatabase LocalDatabase { get; set; }

        [Dependency]
        public ILogger Logger { get; set; }

        /// <summary>
        /// Creates a record. Returns the number of records created.
        /// </summary>
        /// <param name="item">The record to create.</param>
        public virtual async Task<int> Create(TModel item, CancellationToken token)
        {
            // A zero result stands for failure: a null connection or a swallowed exception leaves
            // createdId at 0, and CreateAll and RefreshAll count a record only when the result is
            // non-zero.
            var conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);

            var createdId = 0;
            if (conn != null)
            {
                try
                {
                    createdId = await conn.InsertAsync(item).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
            }

            // The token is checked after the insert, so a cancelled call can throw even though the
            // row is stored.
            token.ThrowIfCancellationRequested();
            return createdId;
        }

        /// <summary>
        /// A null list returns 0 before the token is checked. The whole list is first inserted in a
        /// single transaction. If that transaction throws a SQLiteException, every record is
        /// retried on its own through Create, and createdRecordsCount is still 0 at that point
        /// because the assignment inside the lambda never completed. Example: with 5 items, a
        /// failed batch and 1 failed single insert, the method returns 4.
        /// </summary>
        public async Task<int> CreateAll(List<TModel> items, CancellationToken token)
        {
            if (items == null)
            {
                return 0;
            }
            token.ThrowIfCancellationRequested();
            var createdRecordsCount = 0;
            try
            {
                await RunInTransaction(trans =>
                {
                    createdRecordsCount = trans.InsertAll(items);
                }, token).ConfigureAwait(false);
            }
            catch (SQLiteException ex)
            {
                Logger.Log(ex.Message);
                // Only when ShouldHandleMissingColumn accepts the message is the table recreated
                // before the per-row retry; otherwise the retry runs against the table as it is.
                if (ExceptionHandling.ShouldHandleMissingColumn(ex.Message))
                {
                    LocalDatabase.RecreateTable<TModel>();
                }
                foreach (var record in items)
                {
                    var createdId = await Create(record
                        , token).ConfigureAwait(false);
                    if (createdId != 0)
                    {
                        createdRecordsCount++;
                    }
                }
            }
            
            return createdRecordsCount;
        }

        /// <summary>
        /// The token is checked before the null test here, and a failed transaction is only logged
        /// with no per-row retry, so a SQLiteException yields 0.
        /// </summary>
        public async Task<int> UpdateAll(List<TModel> items, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            var updatedItems = 0;
            if(items == null) return updatedItems;
            
            try
            {
                await RunInTransaction(trans =>
                {
                    updatedItems = trans.UpdateAll(items);
                }, token).ConfigureAwait(false);
            }
            catch (SQLiteException e)
            {
                Logger.Log(e.Message);
            }

            return updatedItems;
        }

        /// <summary>
        /// Inserts or Replaces entity in database and returns the count
        /// of records affected.
        /// </summary>
        /// <param name="items">Items to be upserted.</param>
        public async Task<int> UpsertAll(List<TModel> items, CancellationToken token)
        {
            if (items == null)
            {
                return 0;
            }
            var upsertedCount = 0;

            // Each record goes through Upsert in its own transaction, so when one throws, the
            // records before it stay written.
            try
            {
                foreach (var record in items)
                {
                    upsertedCount +=
                        await Upsert(record, token).ConfigureAwait(false);
                }
            }
            catch (SQLiteException ex)
            {
                if (ExceptionHandling.ShouldHandleMissingColumn(ex.Message))
                {
                    LocalDatabase.RecreateTable<TModel>();
                    // The count restarts at 0 because every record, including those already
                    // counted, is upserted again after the table is recreated. Example: 3 items
                    // failing at the second return 3 on success, not 4.
                    upsertedCount = 0;
                    foreach (var record in items)
                    {
                        upsertedCount +=
                            await Upsert(record, token).ConfigureAwait(false);
                    }
                }
                else
                {
                    // Any SQLite error not accepted as a missing column reaches the caller,
                    // whereas CreateAll always falls back row by row.
                    throw;
                }
            }

            return upsertedCount;
        }

        /// <summary>
        /// Deletes a record.
        /// </summary>
        /// <param name="item">The record to delete.</param>
        public virtual async Task<int> Delete(TModel item, CancellationToken token)
        {
            var conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);

            var deletedId = 0;
            if (conn != null)
            {
                try
                {
                    // sqlite-net deletes by the item's primary key; the result is 0 for a null
                    // connection or a failure, which DeleteMany adds as nothing.
                    deletedId = await conn.DeleteAsync(item).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
            }
            
            token.ThrowIfCancellationRequested();
            return deletedId;
        }

        /// <summary>
        /// Deletes the items one at a time, each in its own call outside any transaction; unlike
        /// CreateAll, this method has no null check for items.
        /// </summary>
        public async Task<int> DeleteMany(List<TModel> items, CancellationToken token)
        {
            var deleted = 0;
            foreach (var item in items)
            {
                deleted += await Delete(item, token).ConfigureAwait(false);
            }
            return deleted;
        }

        public virtual async Task<List<TModel>> ReadAll(CancellationToken token)
        {
            var conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);
            var results = new List<TModel>();
            if (conn != null)
            {
                try
                {
                    // Any failure leaves results as the empty list created above, so the caller
                    // gets an empty list and not null.
                    results = await conn.Table<TModel>().ToListAsync().ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
            }

            token.ThrowIfCancellationRequested();
            return results;
        }

        /// <summary>
        /// First tries to clear the table in one transaction. On a SQLiteException it reads every
        /// row and deletes each through DeleteMany, so the returned count then comes from the
        /// per-row deletes.
        /// </summary>
        public virtual async Task<int> DeleteAll(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            var deletedCount = 0;
            try
            {
                await RunInTransaction(trans =>
                {
                    deletedCount = trans.DeleteAll<TModel>();
                }, token).ConfigureAwait(false);
            }
            catch (SQLiteException ex)
            {
                Logger.Log(ex.Message);
                var records = await ReadAll(token).ConfigureAwait(false);
                if (records != null)
                {
                    deletedCount = await DeleteMany(records, token).ConfigureAwait(false);
                }
            }
            return deletedCount;
        }

        /// <summary>
        /// args bind in order to the ? placeholders in sql, and sqlite-net maps result columns onto
        /// T's properties by name. Any error is logged and gives an empty list, so a caller cannot
        /// tell a failed query from one that matched no rows.
        /// </summary>
        public virtual async Task<List<T>> Query<T>(string sql, CancellationToken token, params object[] args)
            where T : new()
        {
            var conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);

            var results = new List<T>();

            if (conn != null)
            {
                try
                {
                    results = await conn.QueryAsync<T>(sql, args).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
            }

            token.ThrowIfCancellationRequested();
            return results;
        }

        /// <summary>
        /// Run custom SQL and return the number of records affected.
        /// </summary>
        /// <param name="sql">The SQL statement to run</param>
        /// <param name="args">The parameters for the SQL statement to bind to.</param>
        /// <returns>The number of records affected.</returns>
        public virtual async Task<int> Execute(string sql, CancellationToken token, params object[] args)
        {
            var conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);
            var count = 0;
            if (conn != null)
            {
                try
                {
                    count = await conn.ExecuteAsync(sql, args).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
            }

            token.ThrowIfCancellationRequested();
            return count;
        }

        /// <summary>
        /// Reads the first column of the first row as an int. A null connection or an error gives
        /// 0, which looks the same as a real zero result.
        /// </summary>
        public virtual async Task<int> ExecuteScalarAsync(string sql, CancellationToken token, params object[] args)
        {
            var conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);
            var count = 0;
            if (conn != null)
            {
                try
                {
                    count = await conn.ExecuteScalarAsync<int>(sql, args).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
            }

            token.ThrowIfCancellationRequested();
            return count;
        }

        public virtual async Task<TModel> Read(object id, CancellationToken token)
        {
            // (TId)id is an unboxing cast, so for an int key a boxed long throws
            // InvalidCastException.
            return await ReadByPredicate(FindQueryById((TId)id), token);
        }

        public virtual async Task<TModel> ReadByClientId(Guid clientId, CancellationToken token)
        {
            // Matches on the ClientId that ModelBase provides rather than on FindQueryById, so it
            // works the same whatever TId a repository uses.
            return await ReadByPredicate(m => m.ClientId.Equals(clientId), token);
        }

        /// <summary>
        /// Deletes all records and inserts new records.
        /// </summary>
        /// <param name="items">The items to refresh.</param>
        /// <returns>The number of records refreshed.</returns>
        public virtual async Task<int> RefreshAll(List<TModel> items, CancellationToken token)
        {
            // The delete and insert share one transaction, so if either throws, the rollback keeps
            // the old rows. The fallback below then replaces only the given items, and rows that
            // are not in items stay in the table.
            var refreshRecordCount = 0;
            token.ThrowIfCancellationRequested();
            try
            {
                await RunInTransaction(trans =>
                {
                    trans.DeleteAll<TModel>();
                    refreshRecordCount = trans.InsertAll(items);
                }, token).ConfigureAwait(false);
            }
            catch (SQLiteException ex)
            {
                Logger.Log($"{typeof(TModel)}: Exception refreshing records - {ex.Message})");
                if (ExceptionHandling.ShouldHandleMissingColumn(ex.Message))
                {
                    LocalDatabase.RecreateTable<TModel>();
                }
                // Each item is deleted by key and then created, so a stored row with the same key
                // is replaced. The Delete result is ignored, and only non-zero Create results are
                // counted.
                foreach (var item in items)
                {
                    await Delete(item, token);
                    if (await Create(item, token) != 0)
                    {
                        refreshRecordCount++;
                    }
                }
            }
            return refreshRecordCount;
        }

        /// <summary>
        /// Returns null when the connection is null or no row matches.
        /// </summary>
        private async Task<TModel> ReadByPredicate(Expression<Func<TModel, bool>> predicate, CancellationToken token)
        {
            var conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);
            if(conn == null) return null;
            
            TModel record;
            try
            {
                record = await conn.FindAsync(predicate).ConfigureAwait(false);
            }
            catch (SQLiteException ex)
            {
                // Only messages containing "no such" (table or column) lead to recreating the
                // table and retrying once; a second failure propagates, and empty or other
                // messages are rethrown.
                if (string.IsNullOrEmpty(ex.Message) || !ex.Message.Contains("no such"))
                {
                    throw;
                }
                
                Logger.Log($"No such column or table exception, attempting to recreate the table {typeof(TModel)}");
                LocalDatabase.RecreateTable<TModel>();
                record = await conn.FindAsync(predicate).ConfigureAwait(false);
            }

            token.ThrowIfCancellationRequested();
            return record;
        }
        /// <summary>
        /// Update a record.
        /// </summary>
        /// <param name="item">The record to update.</param>
        public virtual async Task<int> Update(TModel item, CancellationToken token)
        {
            // Passes shouldInsert false, so when FindQuery finds no row nothing is written and 0
            // is returned.
            return await InsertOrReplaceWithErrorHandling(item, false, token);
        }

        /// <summary>
        /// Inserts or Replaces entity in database and returns the count
        /// of records affected.
        /// </summary>
        /// <param name="item">Item to be upserted.</param>
        public virtual async Task<int> Upsert(TModel item, CancellationToken token)
        {
            // Passes shouldInsert true, so a missing row is inserted and an existing one is
            // updated.
            return await InsertOrReplaceWithErrorHandling(item, true, token);
        }

        private async Task<int> InsertOrReplaceWithErrorHandling(TModel item, bool shouldInsert, CancellationToken token)
        {
            try
            {
                return await InsertOrReplace(item, FindQuery(item), shouldInsert, token).ConfigureAwait(false);
            }
            catch (SQLiteException ex)
            {
                var errors = new[] { "no such column", "no column named" };
                // Only the two missing-column texts trigger recreating the table and retrying
                // once, with FindQuery rebuilt; a repeated failure or any other SQLite error
                // reaches the caller.
                if (string.IsNullOrEmpty(ex.Message) || !errors.Any(ex.Message.Contains))
                {
                    throw;
                }

                Logger.Log(
                    $"No such column exception, attempting to recreate the table {typeof(TModel)}");
                LocalDatabase.RecreateTable<TModel>();
                return await InsertOrReplace(item, FindQuery(item), shouldInsert, token).ConfigureAwait(false);
            }
        }

        private async Task<int> InsertOrReplace(TModel item, Expression<Func<TModel, bool>> findQuery, bool shouldInsert, CancellationToken token)
        {
            var result = 0;
            Debug.WriteLine($"Running {nameof(InsertOrReplace)} for {typeof(TModel)}");
            // The lookup and the write run in the same transaction, so the write acts on the row
            // that the lookup found.
            await RunInTransaction(trans =>
            {
                var record = trans.Find(findQuery);
                if (record == null && shouldInsert)
                {
                    result = trans.Insert(item);
                }
                else if (record != null)
                {
                    // item is changed in place, so the caller's object ends up holding the stored
                    // row's ClientId after an update.
                    item.ClientId = record.ClientId;
                    result = trans.Update(item);
                }
            }, token).ConfigureAwait(false);

            return result;
        }

        /// <summary>
        /// Runs the given action in a database transaction.
        /// </summary>
        public async Task RunInTransaction(Action<SQLiteConnection> transaction, CancellationToken token)
        {
            // With a null connection the action never runs and no exception is raised, so values
            // assigned inside the action keep their starting values, such as 0 in the bulk
            // methods.
            var conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);
            if (conn != null)
            {
                Debug.WriteLine($"Beginning transaction for {typeof(TModel)}.");
                // sqlite-net runs the action on a synchronous connection inside a transaction and
                // rolls back and rethrows if it throws; that rethrow is what the callers'
                // SQLiteException handlers catch.
                await conn.RunInTransactionAsync(transaction).ConfigureAwait(false);
                Debug.WriteLine($"Ending transaction for {typeof(TModel)}");
            }

            token.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Left joins the Contact to be the person the entities are assigned to,
        /// when an organization filter is applied.
        /// </summary>
        protected string GetLeftJoinForContacts(string entityTable, string defaultLeftJoin, List<int> organizationFilterList, bool onlyAssignedTo)
        {
            // Returns an empty string unless the organization list has entries. When it does,
            // onlyAssignedTo selects a join to Contact as cTo, with AssignedToAssignmentType equal
            // to 0 and a matching GlobalUserId; otherwise defaultLeftJoin is returned unchanged.
            var leftJoin = string.Empty;
            if (organizationFilterList != null && organizationFilterList.Any())
            {
                leftJoin =
                    onlyAssignedTo ?
                $"LEFT JOIN {nameof(Contact)} cTo ON {entityTable}.AssignedToAssignmentType == {0} AND cTo.{nameof(Contact.GlobalUserId)} == {entityTable}.AssignedToAssignmentId" :
                defaultLeftJoin;
            }

            return leftJoin;
        }

        /// <summary>
        /// Each fragment starts with " AND ", so it must be appended after an existing WHERE
        /// condition. None gives an empty string. Example: endDate.Ticks equals startDate.Ticks
        /// plus 863,990,000,000, which is 86,399 seconds times 10,000,000 ticks per second.
        /// </summary>
        protected string GetWhereClauseForDate(
            string dateField,
            DateFilterType filterType,
            DateTimeOffset fromDate,
            DateTimeOffset? toDate)
        {
            var whereClause = string.Empty;
            var timeSpan = new TimeSpan(23, 59, 59);
            // fromDate.Date has Unspecified kind, so the new value takes the device's local
            // offset, and Ticks gives the clock time of midnight on that date.
            var startDate = new DateTimeOffset(fromDate.Date);
            var endDate = startDate.Add(timeSpan);

            switch (filterType)
            {
                case DateFilterType.After:
                    // After also keeps rows whose date column is NULL; the other filters drop
                    // them.
                    whereClause += $" AND ({dateField} IS NULL OR {dateField} >= {startDate.Ticks})";
                    break;
                case DateFilterType.Before:
                    // Before and Exact compare raw ticks, so the column must hold DateTimeOffset
                    // ticks.
                    whereClause += $" AND {dateField} <= {endDate.Ticks}";
                    break;
                case DateFilterType.Exact:
                    whereClause += $" AND {dateField} >= {startDate.Ticks} AND {dateField} <= {endDate.Ticks}";
                    break;
                case DateFilterType.Range:
                    // Without toDate, Range adds no filter at all.
                    if (toDate.HasValue)
                    {
                        // endOfRange is a DateTime built from toDate's own clock date plus
                        // 23:59:59, so its ticks follow the same clock-time scale as startDate.
                        var endOfRange = toDate.Value.Date + timeSpan;
                        whereClause += $" AND {dateField} >= {startDate.Ticks} AND {dateField} <= {endOfRange.Ticks}";
                    }
                    break;
                case DateFilterType.None:
                default:
                    break;
            }

            return whereClause;
        }

        protected async Task<List<T>> ReadAllRecordsWithSendError<T>(string entityTableName, CancellationToken token)
            where T : new()
        {
            // The table name is spliced into the SQL text rather than bound as a parameter, and
            // because the rows come through Query, a failure gives an empty list.
            var sql = $"SELECT * FROM {entityTableName} WHERE {nameof(OfflineModelBase.HasSendError)} == 1";
            var results = await Query<T>(sql, token).ConfigureAwait(false);
            return results;
        }
    }
}
