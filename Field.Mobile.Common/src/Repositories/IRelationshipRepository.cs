/*
 * Declares the storage contract for relationship records, each pairing an entity with a related
 * entity, and adds it to the generic repository and push contracts. Most lookups come in pairs,
 * one keyed by long server ids and the other by Guid client ids. Relationships can be queried from
 * either side of the link, since there are queries by entity and by related entity. Pending-send,
 * pending-delete and deleted queries are scoped by entity type. Send errors are read in bulk,
 * while a send failure is recorded for one link at a time.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.DTOs.Enums;
using Field.Models.RelationshipManagement;
using Field.Mobile.Common.Sync;
namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// Implementations must satisfy both IPushableRepository&lt;Relationship&gt; and
    /// IRepository&lt;Relationship&gt;.
    /// </summary>
    public interface IRelationshipRepository : IPushableRepository<Relationship>, IRepository<Relationship>
    {
        Task<List<Relationship>> GetAllRelationshipsByEntityId(long entityId, CancellationToken token);
        Task<List<Relationship>> GetAllRelationshipsByEntityIdAndEntityType(long entityId, EntityType entityType, CancellationToken token);
        Task<List<Relationship>> GetAllRelationshipsByEntityClientIdAndEntityType(Guid entityClientId, EntityType entityType, CancellationToken token);
        Task<Relationship> GetRelationshipById(long id, CancellationToken token);
        Task<Relationship> GetRelationshipByClientId(Guid clientId, CancellationToken token);
        /// <summary>
        /// The token defaults, so callers may pass only the list of entity ids.
        /// </summary>
        Task<List<Relationship>> GetRelationshipsFromEntityIdList(List<long> ids, CancellationToken token = default);
        Task<List<Relationship>> GetRelationshipsFromEntityClientIdList(CancellationToken token = default);
        Task<bool> HasRecordsPendingPush(CancellationToken token);
        Task<List<Relationship>> GetRecordsWithSendErrorAsync(CancellationToken token);
        /// <summary>
        /// The check is keyed on a server entity id, and the next member does the same by client
        /// Guid.
        /// </summary>
        Task<bool> CheckEntityHasRecords(long id, CancellationToken token);
        Task<bool> CheckEntityHasRecordsByClientId(Guid entityClientid, CancellationToken token);
        Task<List<Relationship>> GetAllPendingSendByEntityType(EntityType entityType, CancellationToken token);
        Task<List<Relationship>> GetAllPendingDeleteByEntityType(EntityType entityType, CancellationToken token);
        /// <summary>
        /// A failure is marked for the link identified by the pair of server ids, and the
        /// client-Guid form of this call follows later.
        /// </summary>
        Task UpdateFailedToSendByEntityIdAndRelatedEntityId(long entityId, long relatedEntityId, CancellationToken token);
        Task<Relationship> GetRelationshipByEntityIdAndRelatedEntityId(long entityId, long relatedEntityId, CancellationToken token);
        Task<Relationship> GetRelationshipByEntityClientIdAndRelatedEntityClientId(Guid entityClientId, Guid relatedEntityClientId, CancellationToken token);
        /// <summary>
        /// The client Guid pair is passed apart from the record and names the link to insert or
        /// update.
        /// </summary>
        Task UpsertByEntityClientIdAndRelatedEntityClientId(Relationship record, Guid entityClientId, Guid relatedEntityClientId, CancellationToken token);
        Task<List<Relationship>> GetAllRelationshipsByRelatedEntityId(long relatedEntityId, CancellationToken token);
        Task<List<Relationship>> GetAllRelationshipsByRelatedEntityClientId(Guid relatedEntityClientId, CancellationToken token);
        Task<List<Relationship>> GetAllByProjectAndEntityType(ProjectIdentifier projectIdentifier, EntityType entityType, CancellationToken token);
        Task UpdateFailedToSendByEntityClientIdAndRelatedEntityClientId(Guid entityClientId, Guid relatedEntityClientId, CancellationToken token);
        /// <summary>
        /// Returns a Relationship rather than a row count.
        /// </summary>
        Task<Relationship> DeleteByEntityClientIdAndRelatedEntityClientId(Guid entityClientId, Guid relatedEntityClientId, CancellationToken token);
        Task<List<Relationship>> GetAllDeletedByEntityType(EntityType entityType, CancellationToken token);
        /// <summary>
        /// Takes only a server entity id, with no entity type.
        /// </summary>
        Task DeleteAllByEntityId(long entityId, CancellationToken token);
    }
}
