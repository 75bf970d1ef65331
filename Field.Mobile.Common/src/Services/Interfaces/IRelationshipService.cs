/*
 * Declares the relationship contract for offline models. It builds Relationship records from a map
 * of each entity to its related entities, and reads stored relationships either by an entity's
 * type, server id and client id, or by a related entity's client id.
 */
using Field.Models;
using Field.Models.RelationshipManagement;
using Field.Mobile.Common.Sync;
using Field.DTOs.Enums;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IRelationshipService
    {
        Task<List<Relationship>> MapRelationships<TEntity,TOtherEntity>(
            Dictionary<TEntity, IEnumerable<TOtherEntity>> entities,
            CancellationToken token) where TEntity : OfflineModelBase where TOtherEntity : OfflineModelBase;
        Task<List<Relationship>> GetRelationShipsForEntity(EntityType entityType, long EntityId, Guid entityClientId, CancellationToken token);
        Task<List<Relationship>> GetRelationshipsForRelatedEntityClientId(Guid relatedEntityClientId, CancellationToken token);
    }
}
