/*
 * Builds and looks up Relationship records for the mobile client. MapRelationships turns an
 * in-memory map of records into new Relationship objects without touching storage. The two lookup
 * methods read stored relationships through the injected repository. Both lookups link the
 * caller's token with the service's inherited Token, so cancelling either one stops the query, and
 * a cancellation yields an empty list instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Field.Models.Interfaces;
using Field.Models.RelationshipManagement;
using Unity;

namespace Field.Mobile.Common.Services
{
    public class RelationshipService : BaseService, IRelationshipService
    {
        /// <summary>
        /// Set by Unity through property injection, so the repository is only available once the
        /// container has built the service.
        /// </summary>
        [Dependency]
        public IRelationshipRepository RelationshipRepository { get; set; }

        /// <summary>
        /// One relationship per pair, linking the records by their client ids (known before the
        /// server gives ids) in the project of the key record.
        /// </summary>
        public Task<List<Relationship>> MapRelationships<TEntity, TOtherEntity>(Dictionary<TEntity, IEnumerable<TOtherEntity>> entities,
            CancellationToken token) where TEntity : OfflineModelBase where TOtherEntity : OfflineModelBase
        {
            // Example: a key A mapped to [B, C] yields two relationships, A to B and A to C. A key
            // with an empty sequence adds nothing.
            var relationships = new List<Relationship>();
            foreach (var pair in entities)
            {
                foreach (var other in pair.Value)
                {
                    var relationship = new Relationship { EntityClientId = pair.Key.ClientId, RelatedEntityClientId = other.ClientId };
                    // Keys that are not project items leave the enterprise, business unit and
                    // project ids at their defaults.
                    if (pair.Key is IProjectItemModel projectItem)
                    {
                        relationship.EnterpriseId = projectItem.EnterpriseId;
                        relationship.BusinessUnitId = projectItem.BusinessUnitId;
                        relationship.ProjectId = projectItem.ProjectId;
                    }
                    relationships.Add(relationship);
                }
            }
            // All work is synchronous, so an already-completed task is returned.
            return Task.FromResult(relationships);
        }

        public async Task<List<Relationship>> GetRelationShipsForEntity(EntityType entityType, long entityId, Guid entityClientId, CancellationToken token)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // An id of zero means the server has not assigned one yet, so the lookup falls
                    // back to the client id. For example, entityId 0 searches by entityClientId,
                    // while 57 searches by id.
                    if (entityId != 0) //not != default because object has not been saved with new ID
                        return await RelationshipRepository.GetAllRelationshipsByEntityIdAndEntityType(entityId, entityType, linkedCts.Token).ConfigureAwait(false);
                    else
                        return await RelationshipRepository.GetAllRelationshipsByEntityClientIdAndEntityType(entityClientId, entityType, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation from either linked token ends here as an empty list, so callers
                    // cannot tell a cancelled lookup from one with no matches.
                    return new List<Relationship>();
                }
            }
        }

        public async Task<List<Relationship>> GetRelationshipsForRelatedEntityClientId(Guid relatedEntityClientId, CancellationToken token)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Finds relationships where the given record is on the related side rather
                    // than the key side.
                    return await RelationshipRepository.GetAllRelationshipsByRelatedEntityClientId(relatedEntityClientId, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return new List<Relationship>();
                }
            }
        }
    }
}
