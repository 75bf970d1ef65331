/*
 * Stores and queries Relationship rows in the local SQLite database and keeps their sync flags for
 * pushing to a server. Reads filter by numeric server ids, client-side Guids, project, entity type
 * or sync state, and return an empty list instead of null for multi-row results. Writes that look
 * up a row first run the lookup and the write inside one RunInTransaction call, so the check and
 * the change happen together. Sync state moves through the model's MarkForDeletion, MarkAsSent and
 * MarkAsFailedSend calls. The two overrides at the end tell the base repository how to find an
 * existing row for an item or a Guid key.
 */
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Models.RelationshipManagement;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using System;
using Field.DTOs.Enums;
using Field.Mobile.Common.Services.Interfaces;
using SQLite;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// The Guid type argument is the repository key, which FindQueryById matches against ClientId
    /// rather than the numeric Id.
    /// </summary>
    public class RelationshipRepository : BasePushableRepository<Relationship, Guid>, IRelationshipRepository
    {
        /// <summary>
        /// Set by the Unity container through property injection after construction, so it is not
        /// available inside the constructor.
        /// </summary>
        [Dependency]
        public IGuidLookupRepository GuildLookupRepository { get; set; }

        /// <summary>
        /// Returns rows for the entity's server id in every sync state, including pending-delete
        /// and deleted rows.
        /// </summary>
        public async Task<List<Relationship>> GetAllRelationshipsByEntityId(long entityId, CancellationToken token)
        {
            const string sql = @"SELECT *
                      FROM Relationship
                      WHERE EntityId == ?";

            // The trailing values fill the ? placeholders in order, so argument order must follow
            // the WHERE clause.
            var results = await Query<Relationship>(sql, token, entityId).ConfigureAwait(false);

            return results ?? new List<Relationship>();
        }

        /// <summary>
        /// Both the entity id and the entity type must match, so the same numeric id under another
        /// EntityType is not returned.
        /// </summary>
        public async Task<List<Relationship>> GetAllRelationshipsByEntityIdAndEntityType(long entityId, EntityType entityType, CancellationToken token)
        {
            const string sql = @"SELECT *
                      FROM Relationship
                      WHERE EntityId == ? 
                      AND EntityType == ?";

            var results = await Query<Relationship>(sql, token, entityId, entityType).ConfigureAwait(false);

            return results ?? new List<Relationship>();
        }

        /// <summary>
        /// Same filter as the numeric version but keyed on the entity's client Guid.
        /// </summary>
        public async Task<List<Relationship>> GetAllRelationshipsByEntityClientIdAndEntityType(Guid entityClientId, EntityType entityType, CancellationToken token)
        {
            const string sql = @"SELECT *
                      FROM Relationship
                      WHERE EntityClientId == ? 
                      AND EntityType == ?";

            var results = await Query<Relationship>(sql, token, entityClientId, entityType).ConfigureAwait(false);

            return results ?? new List<Relationship>();
        }

        /// <summary>
        /// Returns only the first matching row, or null when none matches; any further rows with
        /// the same pair are ignored.
        /// </summary>
        public async Task<Relationship> GetRelationshipByEntityIdAndRelatedEntityId(long entityId, long relatedEntityId, CancellationToken token)
        {
            const string sql = @"SELECT *
                      FROM Relationship
                      WHERE EntityId == ? 
                      AND RelatedEntityId == ?";

            return (await Query<Relationship>(sql, token, entityId, relatedEntityId).ConfigureAwait(false)).FirstOrDefault();
        }

        /// <summary>
        /// Client-Guid counterpart of the lookup above, with the same first-row-or-null result.
        /// </summary>
        public async Task<Relationship> GetRelationshipByEntityClientIdAndRelatedEntityClientId(Guid entityClientId, Guid relatedEntityClientId, CancellationToken token)
        {
            const string sql = @"SELECT *
                      FROM Relationship
                      WHERE EntityClientId == ? 
                      AND RelatedEntityClientId == ?";

            return (await Query<Relationship>(sql, token, entityClientId, relatedEntityClientId).ConfigureAwait(false)).FirstOrDefault();
        }

        public async Task<Relationship> GetRelationshipById(long id, CancellationToken token)
        {
            const string sql = @"SELECT *
                      FROM Relationship
                      WHERE Id == ?";

            return (await Query<Relationship>(sql, token, id).ConfigureAwait(false)).FirstOrDefault();
        }

        public async Task<Relationship> GetRelationshipByClientId(Guid clientId, CancellationToken token)
        {
            const string sql = @"SELECT *
                      FROM Relationship
                      WHERE ClientId == ?";

            return (await Query<Relationship>(sql, token, clientId).ConfigureAwait(false)).FirstOrDefault();
        }

        /// <summary>
        /// Looks from the other side of the link, finding rows that point at the given entity.
        /// </summary>
        public async Task<List<Relationship>> GetAllRelationshipsByRelatedEntityId(long relatedEntityId, CancellationToken token)
        {
            const string sql = @"SELECT *
                      FROM Relationship
                      WHERE RelatedEntityId == ?";

            var results = await Query<Relationship>(sql, token, relatedEntityId).ConfigureAwait(false);

            return results ?? new List<Relationship>();
        }

        public async Task<List<Relationship>> GetAllRelationshipsByRelatedEntityClientId(Guid relatedEntityClientId, CancellationToken token)
        {
            const string sql = @"SELECT *
                      FROM Relationship
                      WHERE RelatedEntityClientId == ?";

            var results = await Query<Relationship>(sql, token, relatedEntityClientId).ConfigureAwait(false);

            return results ?? new List<Relationship>();
        }

        /// <summary>
        /// Inserts when no row has this entity/related pair; otherwise overwrites it, keeping a
        /// pending deletion that is already recorded.
        /// </summary>
        public async Task UpsertByEntityClientIdAndRelatedEntityClientId(Relationship record, Guid entityClientId, Guid relatedEntityClientId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existingRecord = trans.Find<Relationship>(r => r.EntityClientId.Equals(entityClientId) && r.RelatedEntityClientId.Equals(relatedEntityClientId));
                if (existingRecord == null)
                {
                    trans.Insert(record);
                    return;
                }
                
                // Example: the stored row is pending delete and a fresh record arrives, so record
                // is marked for deletion before it is written and the row stays pending delete.
                if (existingRecord.IsPendingDelete)
                {
                    record.MarkForDeletion();
                }
                
                // The row written is a mapped copy of record, so the incoming values, not the
                // fetched row's, decide what is stored.
                existingRecord = TeamMapper.Instance.Map<Relationship>(record);
                trans.Update(existingRecord);
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Applies a server copy matched by ClientId; when no local row exists nothing is inserted,
        /// so this path never creates rows.
        /// </summary>
        public async Task UpdateFromServer(Relationship relationship, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existingRecord = trans.Find<Relationship>(record => record.ClientId.Equals(relationship.ClientId));
                if (existingRecord == null)
                    return;
                existingRecord = TeamMapper.Instance.Map<Relationship>(relationship);
                // Marking as sent before the update stores the row with its sync state set as
                // sent, in the same write as the server values.
                existingRecord.MarkAsSent();
                trans.Update(existingRecord);
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Flags the pair's row as a failed send so it can be listed later; a missing row is
        /// silently ignored.
        /// </summary>
        public async Task UpdateFailedToSendByEntityIdAndRelatedEntityId(long entityId, long relatedEntityId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existingRecord = trans.Find<Relationship>(record => record.EntityId.Equals(entityId) && record.RelatedEntityId.Equals(relatedEntityId));
                if (existingRecord == null)
                    return;

                existingRecord.MarkAsFailedSend();
                trans.Update(existingRecord);
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Client-Guid variant of the failed-send flagging above.
        /// </summary>
        public async Task UpdateFailedToSendByEntityClientIdAndRelatedEntityClientId(Guid entityClientId, Guid relatedEntityClientId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existingRecord = trans.Find<Relationship>(record => record.EntityClientId.Equals(entityClientId) && record.RelatedEntityClientId.Equals(relatedEntityClientId));
                if (existingRecord == null)
                    return;

                existingRecord.MarkAsFailedSend();
                trans.Update(existingRecord);
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Each row is deleted through a separate call to the base Delete, not inside one shared
        /// transaction.
        /// </summary>
        public async Task DeleteAllByEntityId(long entityId, CancellationToken token)
        {
            var existingRecords = await GetAllRelationshipsByEntityId(entityId, token);
            foreach (var record in existingRecords)
            {
                if (record != null)
                {
                    await Delete(record, token);
                }
            }
        }

        /// <summary>
        /// Hard-deletes the matching row and returns it, or null when no row matched.
        /// </summary>
        public async Task<Relationship> DeleteByEntityClientIdAndRelatedEntityClientId(Guid entityClientId, Guid relatedEntityClientId, CancellationToken token)
        {
            // Declared outside the lambda so the row found inside the transaction can be returned
            // after it finishes.
            Relationship existingRecord = null;

            await RunInTransaction(trans =>
            {
                existingRecord = trans.Find<Relationship>(record => record.EntityClientId.Equals(entityClientId) && record.RelatedEntityClientId.Equals(relatedEntityClientId));
                if (existingRecord != null)
                {
                    trans.Delete(existingRecord);
                }
            }, token).ConfigureAwait(false);

            return existingRecord;
        }

        public async Task<List<Relationship>> GetRecordsWithSendErrorAsync(CancellationToken token)
        {
            // Stops before querying if cancellation was already requested.
            token.ThrowIfCancellationRequested();
            // Boolean columns are compared as integers, 1 for true and 0 for false.
            const string sql = @"SELECT * 
                         FROM Relationship
                         WHERE HasSendError == 1";

            var results = await Query<Relationship>(sql, token).ConfigureAwait(false);

            return results ?? new List<Relationship>();
        }

        /// <summary>
        /// The id list is joined straight into the SQL text, e.g. ids 4 and 9 give IN (4,9);
        /// pending-delete and deleted rows are excluded.
        /// </summary>
        public async Task<List<Relationship>> GetRelationshipsFromEntityIdList(List<long> ids, CancellationToken token = default(CancellationToken))
        {
            string sql = $@"SELECT * 
                      FROM Relationship 
                      WHERE EntityId 
                      IN ({string.Join(",", ids)})
                      AND IsPendingDelete == 0
                      AND IsDeleted == 0";

            var results = await Query<Relationship>(sql, token).ConfigureAwait(false);

            return results ?? new List<Relationship>();
        }

        /// <summary>
        /// Keeps only relationships whose EntityClientId has a matching Id in GuidLookup and that
        /// are neither pending delete nor deleted.
        /// </summary>
        public async Task<List<Relationship>> GetRelationshipsFromEntityClientIdList(CancellationToken token = default(CancellationToken))
        {
            string sql = $@"SELECT rel.*
                      FROM Relationship rel 
                      JOIN GuidLookup gl
                      ON rel.EntityClientId = gl.Id
                      WHERE IsPendingDelete == 0
                      AND IsDeleted == 0";

            var results = await Query<Relationship>(sql, token).ConfigureAwait(false);

            return results ?? new List<Relationship>();
        }

        /// <summary>
        /// Counts rows for the entity id and reports true when the count is above zero.
        /// </summary>
        public async Task<bool> CheckEntityHasRecords(long id, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            const string sql = @"select count(*)
                         from Relationship
                         where EntityId == ?";

            int result = await ExecuteScalarAsync(sql, token, id).ConfigureAwait(false);

            return result > 0;
        }

        /// <summary>
        /// Same existence check keyed on the entity client Guid.
        /// </summary>
        public async Task<bool> CheckEntityHasRecordsByClientId(Guid entityClientid, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            const string sql = @"select count(*)
                         from Relationship
                         where EntityClientId == ?";

            int result = await ExecuteScalarAsync(sql, token, entityClientid).ConfigureAwait(false);

            return result > 0;
        }

        /// <summary>
        /// Both parts of the project identifier must match, along with the entity type.
        /// </summary>
        public async Task<List<Relationship>> GetAllByProjectAndEntityType(ProjectIdentifier projectIdentifier, EntityType entityType, CancellationToken token)
        {
            const string sql = @"SELECT * 
                      FROM Relationship
                      WHERE EnterpriseId == ?
                         AND ProjectId == ?
                         AND EntityType == ?";

            var results = await Query<Relationship>(sql, token, projectIdentifier.EnterpriseId, projectIdentifier.ProjectId, entityType).ConfigureAwait(false);

            return results ?? new List<Relationship>();
        }

        /// <summary>
        /// Lists rows of one entity type that are waiting to be pushed.
        /// </summary>
        public async Task<List<Relationship>> GetAllPendingSendByEntityType(EntityType entityType, CancellationToken token)
        {
            const string sql = @"SELECT * 
                      FROM Relationship
                      WHERE IsPendingSend == 1
                      AND EntityType == ?";

            var results = await Query<Relationship>(sql, token, entityType).ConfigureAwait(false);

            return results ?? new List<Relationship>();
        }

        /// <summary>
        /// Rows already flagged deleted are left out, so this lists only deletions still waiting to
        /// be pushed.
        /// </summary>
        public async Task<List<Relationship>> GetAllPendingDeleteByEntityType(EntityType entityType, CancellationToken token)
        {
            const string sql = @"SELECT * 
                      FROM Relationship
                      WHERE IsPendingDelete == 1
                      AND IsDeleted == 0
                      AND EntityType == ?";

            var results = await Query<Relationship>(sql, token, entityType).ConfigureAwait(false);

            return results ?? new List<Relationship>();
        }

        /// <summary>
        /// Lists rows of one entity type whose deletion has already been recorded.
        /// </summary>
        public async Task<List<Relationship>> GetAllDeletedByEntityType(EntityType entityType, CancellationToken token)
        {
            const string sql = @"SELECT * 
                      FROM Relationship
                      WHERE IsDeleted == 1
                      AND EntityType == ?";

            var results = await Query<Relationship>(sql, token, entityType).ConfigureAwait(false);

            return results ?? new List<Relationship>();
        }

        /// <summary>
        /// A row counts if it is pending send or pending delete, so any unpushed change of either
        /// kind makes this return true.
        /// </summary>
        public async Task<bool> HasRecordsPendingPush(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            const string sql = @"select count(Id)
                         from Relationship
                         where IsPendingSend == 1 
                         or IsPendingDelete == 1";

            int result = await ExecuteScalarAsync(sql, token).ConfigureAwait(false);

            return result > 0;
        }

        /// <summary>
        /// The Id comparison only applies when the item has a nonzero Id; the ClientId comparison
        /// always applies.
        /// </summary>
        protected override System.Linq.Expressions.Expression<System.Func<Relationship, bool>> FindQuery(Relationship item)
        {
            // Example: an item with Id 0 and ClientId G matches only rows with ClientId G; an item
            // with Id 12 matches the row with Id 12 or any row with ClientId G.
            return (r) => ((item.Id != 0) && (r.Id == item.Id)) || r.ClientId == item.ClientId;
        }

        /// <summary>
        /// Looks up a row by its client Guid, since Guid is this repository's key type.
        /// </summary>
        protected override System.Linq.Expressions.Expression<System.Func<Relationship, bool>> FindQueryById(Guid id)
        {
            return (r) => (r.ClientId == id);
        }
    }
}
