/*
 * Defines how record types take part in relationships and how those links are read, created and
 * deleted. Each IRelatableEntity stands for one WorkItemEntityType and supplies its display names,
 * whether it can be related to, its sync type, and the URIs and id lookups used to add or remove a
 * link. IRelatedRecordService takes these entities through RegisterRelatableEntity and finds them
 * again by type, so a type must be registered before GetRelatableEntityForType can be expected to
 * return it. Its remaining members read, create and delete RelatedRecord links between project
 * items.
 */
using Field.DTOs.Enums;
using Field.Models;
using Field.Models.Drawings;
using Field.Mobile.Common.Sync;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IRelatableEntity
    {
        WorkItemEntityType EntityType { get; }
        string EntityTypeDisplay { get; }
        string EntityTypePluralDisplay { get; }
       Task<List<RelatedRecord>> GetRelatableRecordsForProject(ProjectIdentifier project);

        /// <summary>
        /// Generates a new <see cref="RelatedRecord"/> instance from the given <see cref="ProjectItemIdentifier"/>
        /// </summary>
        /// <param name="itemIdentifier">The item identifier to map to a <see cref="RelatedRecord"/></param>
        /// <returns>A new instance of <see cref="RelatedRecord"/> with values mapped from
        /// the <see cref="ProjectItemIdentifier"/></returns>
        Task<RelatedRecord> CreateRelatableRecordForItemIdentifier(ProjectItemIdentifier itemIdentifier, CancellationToken token);
        bool CanBeRelatedTo { get; }
        Type SyncType { get; }
        /// <summary>
        /// Returns void, so callers cannot await the sync or observe its outcome.
        /// </summary>
        void SyncItems(ProjectIdentifier project);
        /// <summary>
        /// Both URI members take the string entity id and return the URI asynchronously.
        /// GetEntityIdForClientId below turns a client Guid into that string id.
        /// </summary>
        Task<string> GetRelatedRecordCreateUri(string entityId);
        Task<string> GetRelatedRecordDeleteUri(string entityId);
        Task<string> GetEntityIdForClientId(Guid clientId, CancellationToken token);
        Task<RelatedRecord> GetSingleEntityByClientId(Guid clientId, ProjectIdentifier identifier, CancellationToken token);
    }

    public interface IRelatedRecordService
    {
        void RegisterRelatableEntity(IRelatableEntity relatableEntity);
        List<IRelatableEntity> GetRelatableEntities();
        IRelatableEntity GetRelatableEntityForType(WorkItemEntityType type);
        Task<List<RelatedRecord>> GetEntityRelatedRecordDrawings(ProjectItemIdentifier entityIdentifier, CancellationToken token = default(CancellationToken));
        /// <summary>
        /// includeDeleted decides whether deleted links are returned. This overload narrows the
        /// result to one other entity type, while the next returns links of every type.
        /// </summary>
        Task<List<RelatedRecord>> GetEntityRelatedRecords(ProjectItemIdentifier entityIdentifier, WorkItemEntityType otherEntityType, bool includeDeleted, CancellationToken token);
        Task<List<RelatedRecord>> GetEntityRelatedRecords(ProjectItemIdentifier entityIdentifier, bool includeDeleted, CancellationToken token);

        /// <summary>
        /// Finds one link by the id and type of both ends, so callers must know each side's type as
        /// well as its id.
        /// </summary>
        Task<RelatedRecord> GetRelatedRecord(string entityId,
                                         WorkItemEntityType entityType,
                                         string otherEntityId,
                                         WorkItemEntityType otherEntityType,
                                         CancellationToken token = default(CancellationToken));

        Task<RelatedRecord> GetRelatedRecordByEntityClientId(Guid clientId,
                                         CancellationToken token = default(CancellationToken));
        Task<List<DrawingItem>> GetEntityRelatedDrawings(string entityId, WorkItemEntityType entityType, CancellationToken token = default(CancellationToken));
        Task RelateEntityToDrawings(string entityId, WorkItemEntityType entityType, List<DrawingItem> drawing, CancellationToken token = default(CancellationToken));

        Task CreateRelationshipForAnnotation(ProjectItemIdentifier identifier, Guid annotationId, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// This overload pairs each target identifier with an object value. The next one takes
        /// RelatedRecord instances that are already built.
        /// </summary>
        Task CreateRelatedRecords(ProjectItemIdentifier entityIdentifer,
            IEnumerable<Tuple<ProjectItemIdentifier, object>> otherEntities, CancellationToken token);
        Task CreateRelatedRecords(ProjectItemIdentifier entityIdentifier,
            IEnumerable<RelatedRecord> relatedRecords,
            CancellationToken token);

        /// <summary>
        /// Creates a single link directly from two item identifiers.
        /// </summary>
        Task CreateRelatedRecordFromIdentifiers(ProjectItemIdentifier fromIdentifier,
            ProjectItemIdentifier toIdentifier,
            CancellationToken token);
        /// <summary>
        /// Returns a bool result instead of throwing away the outcome, so callers can branch on it.
        /// </summary>
        Task<bool> DeleteRelatedRecord(RelatedRecord relatedRecord, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Adds a WorkItemEntityType, matching the key GetRelatableEntityForType uses.
        /// IRelatableEntity's own version has no type parameter because each instance already has
        /// an EntityType.
        /// </summary>
        Task<RelatedRecord> GetSingleEntityByClientId(Guid clientId, WorkItemEntityType entityType, ProjectIdentifier identifier,
            CancellationToken token = default(CancellationToken));
        Task<List<RelatedRecord>> ReadRelatedRecordsForEntity(string entityId, WorkItemEntityType entityType, bool includeDeleted, CancellationToken token);
    }
}
