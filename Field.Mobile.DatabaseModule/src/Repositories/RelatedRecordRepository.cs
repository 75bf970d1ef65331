/*
 * Stores links between two work-item entities in RelatedRecord, keyed by Guid client ids. Reads
 * select a side by server EntityId or by EntityClientId, and they can hide rows marked
 * IsPendingDelete. The pending-send reads gather rows that are waiting for the server. After a
 * send, UpdateFromServer either removes a confirmed pending delete or copies the server values and
 * marks the row sent, while UpdateFailedToSend marks the row failed. Both locate the row by its
 * relationship values, not by client id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Repositories;
using Field.Models;
using SQLite;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <inheritdoc />
    public class RelatedRecordRepository: BaseRepository<RelatedRecord,Guid>, IRelatedRecordRepository
    {
        #region Implementation of BaseRepository<RelatedRecord,,Guid>
        /// <inheritdoc />
        protected override Expression<Func<RelatedRecord, bool>> FindQuery(RelatedRecord item)
        {
            // Identifies a relationship by its contents rather than its key. Each side matches on
            // the server id, ignoring case, when the stored row has one, and on the client id when
            // the stored id is null. Both type ids and the relation type, ignoring case, must also
            // match. Example: a stored row with EntityId null and EntityClientId G matches an item
            // whose EntityClientId is G, whatever the item's EntityId is.
            return x => 
                        (
                            (x.EntityId == null && x.EntityClientId == item.EntityClientId)
                            || (x.EntityId != null && x.EntityId.ToLower() == item.EntityId.ToLower())
                        )
                        && (x.EntityTypeId == item.EntityTypeId)
                        && 
                        (
                            (x.OtherEntityId == null && x.OtherEntityClientId == item.OtherEntityClientId)
                            || (x.OtherEntityId != null && x.OtherEntityId.ToLower() == item.OtherEntityId.ToLower())
                        )
                        && (x.OtherEntityTypeId == item.OtherEntityTypeId)
                        && (x.RelationType.ToLower() == item.RelationType.ToLower());
        }

        /// <inheritdoc />
        protected override Expression<Func<RelatedRecord, bool>> FindQueryById(Guid id)
        {
            // The base find by key compares ClientId.
            return x => x.ClientId == id;
        }
        #endregion

        #region Implementation of IRelatedRecordRepository

        /// <inheritdoc />
        public async Task<List<RelatedRecord>> ReadRelatedRecordsForEntity(string entityId, WorkItemEntityType entityType,
            bool includeDeleted, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM RelatedRecord
                         WHERE EntityId = ? AND EntityTypeId = ?";
            // Without includeDeleted, rows marked for deletion are hidden; they stay in the table
            // until UpdateFromServer removes them after the server answers.
            if(!includeDeleted)
            {
                sql += " AND IsPendingDelete = 0";
            }

            // The enum is passed as its int value because EntityTypeId is compared as a number.
            // EntityId here uses plain =, which in SQLite compares case-sensitively by default,
            // unlike FindQuery's lowered comparison.
            var results = await Query<RelatedRecord>(sql, token, entityId, (int) entityType)
                .ConfigureAwait(false);

            return results ?? new List<RelatedRecord>();
        }

        /// <inheritdoc />
        public async Task<List<RelatedRecord>> ReadRelatedRecordsForEntityByClientId(Guid entityClientId, WorkItemEntityType entityType, bool includeDeleted, CancellationToken token)
        {
            var sql = @"SELECT * 
                         FROM RelatedRecord 
                         WHERE EntityClientId = ? AND EntityTypeId = ?";

            if (!includeDeleted)
            {
                sql += " AND IsPendingDelete = 0";
            }

            var results = await Query<RelatedRecord>(sql, token, entityClientId, (int)entityType)
                .ConfigureAwait(false);

            return results ?? new List<RelatedRecord>();
        }

        /// <inheritdoc />
        public async Task<RelatedRecord> ReadRelatedRecordForRelationship(string entityId, WorkItemEntityType entityType,
            string otherEntityId, WorkItemEntityType otherEntityType, CancellationToken token = default)
        {
            var sql = @"SELECT *
                         FROM RelatedRecord
                         WHERE EntityId = ? AND EntityTypeId = ?
                            AND OtherEntityId = ? AND OtherEntityTypeId = ?";

            var results = await Query<RelatedRecord>(sql, token, entityId, (int) entityType, otherEntityId,
                    (int)otherEntityType)
                .ConfigureAwait(false);

            // RelationType is not part of the filter, so two rows for the same pair with different
            // relation types make SingleOrDefault throw. It returns null when nothing matches.
            return results?.SingleOrDefault();
        }

        /// <inheritdoc />
        public async Task<RelatedRecord> ReadRelatedRecordByEntityClientId(Guid clientId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM RelatedRecord
                         WHERE EntityClientId = ?";

            var result = await Query<RelatedRecord>(sql, token, clientId)
                .ConfigureAwait(false);

            // An entity client id usually has several related rows; the first one is returned, and
            // the query result is used without a null check.
            return result.FirstOrDefault();
        }

        /// <inheritdoc />
        public async Task<List<RelatedRecord>> ReadRelatedRecordsPendingSend(CancellationToken token)
        {
            // Rows marked for deletion are gathered together with pending sends, since
            // UpdateFromServer settles both.
            var sql = @"SELECT *
                         FROM RelatedRecord
                         WHERE IsPendingSend = 1 OR IsPendingDelete = 1";

            var results = await Query<RelatedRecord>(sql, token)
                .ConfigureAwait(false);

            return results ?? new List<RelatedRecord>();
        }

        public async Task<List<RelatedRecord>> ReadRelatedRecordsWithSendError(CancellationToken token)
        {
            // Delegates to the base helper, passing the table name RelatedRecord.
            var related = await ReadAllRecordsWithSendError<RelatedRecord>("RelatedRecord", token).ConfigureAwait(false);
            return related;
        }

        /// <inheritdoc />
        public async Task<List<RelatedRecord>> ReadRelatedRecordsPendingSendForEntity(string entityId, WorkItemEntityType entityType,
            CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM RelatedRecord
                         WHERE EntityId = ? AND EntityTypeId = ?
                            AND (IsPendingSend = 1 OR IsPendingDelete = 1)";

            // Uses the same pending filter, limited to one entity by server id and type. The
            // parentheses stop the OR from bypassing the entity filter.
            var results = await Query<RelatedRecord>(sql, token, entityId, (int) entityType)
                .ConfigureAwait(false);

            return results ?? new List<RelatedRecord>();
        }

        /// <inheritdoc />
        public async Task<List<RelatedRecord>> ReadRelatedRecordsPendingSendForEntityClientId(Guid entityClientId,
            CancellationToken token)
        {
            var sql = @"SELECT * 
                        FROM RelatedRecord 
                        WHERE EntityClientId = ? AND (IsPendingSend = 1 OR IsPendingDelete = 1)";

            // Uses the same pending filter keyed by EntityClientId, with no restriction on entity
            // type.
            var results = await Query<RelatedRecord>(sql, token, entityClientId)
                .ConfigureAwait(false);

            return results ?? new List<RelatedRecord>();
        }

        /// <inheritdoc />
        public async Task<int> DeleteRelatedRecordsForEntity(string entityId, WorkItemEntityType entityType, CancellationToken token, SQLiteConnection transaction = null)
        {
            // Removes matching rows outright instead of marking IsPendingDelete, so the
            // pending-send reads never see them. The return value is the number of rows removed.
            var sql = @"DELETE
                         FROM RelatedRecord
                         WHERE EntityId = ? AND EntityTypeId = ?";

            // If we run this method along with inserting/updating items in this table, we're gonna have
            //  concurrency issues. So, optionally passing transaction into this method.
            return transaction != null
                ? transaction.Execute(sql, entityId, (int)entityType)
                : await Execute(sql, token, entityId, (int)entityType).ConfigureAwait(false);
        }


        /// <inheritdoc />
        public async Task UpdateFromServer(RelatedRecord relatedRecord,
            CancellationToken token)
        {
            // The lookup and the delete or update run in one transaction, so they act on the same
            // row.
            await RunInTransaction(trans =>
            {
                var existing = FindRelatedRecord(relatedRecord, trans);

                // An unknown relationship is ignored, because this method never inserts.
                if (existing == null)
                    return;
                
                // A row already marked for deletion is removed here, which completes the delete,
                // and the server values are not copied into it.
                if (existing.IsPendingDelete)
                {
                    trans.Delete(existing);
                    return;
                }

                // Otherwise the server values are copied in with Copy, and the row is marked sent
                // and saved.
                existing.Copy(relatedRecord);
                existing.MarkAsSent();
                trans.Update(existing);

            }, token).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task UpdateFailedToSend(RelatedRecord relatedRecord, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existing = FindRelatedRecord(relatedRecord, trans);

                if (existing == null)
                    return;

                // The incoming values are kept on the row and it is flagged as a failed send.
                // Pending deletes are not removed on this path.
                existing.Copy(relatedRecord);
                existing.MarkAsFailedSend();
                trans.Update(existing);
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Looks up the row by server ids, ignoring case, plus both type ids and the relation type.
        /// Unlike FindQuery, it has no client-id fallback. Find returns the first match or null.
        /// </summary>
        private RelatedRecord FindRelatedRecord(RelatedRecord relatedRecord, SQLiteConnection trans)
        {
            return trans.Find<RelatedRecord>(x => x.EntityId.ToLower() == relatedRecord.EntityId.ToLower()
                                 && x.EntityTypeId == relatedRecord.EntityTypeId
                                 && x.OtherEntityId.ToLower() == relatedRecord.OtherEntityId.ToLower()
                                 && x.OtherEntityTypeId == relatedRecord.OtherEntityTypeId
                                 && x.RelationType.ToLower() == relatedRecord.RelationType.ToLower());
        }
        #endregion
    }
}
