/*
 * Repository contract for RelatedRecord links between work items: reads by entity or client id,
 * reads of records pending send or in error, a per-entity delete, and server and failure updates.
 * An entity is named either by a string id with a WorkItemEntityType or by a Guid client id.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// Data accessor for RelatedRecord Entity in Mobile DB
    /// </summary>
    public interface IRelatedRecordRepository : IRepository<RelatedRecord>
    {
        /// <summary>
        /// includeDeleted has no default here, so every caller must choose it explicitly.
        /// </summary>
        Task<List<RelatedRecord>> ReadRelatedRecordsForEntity(string entityId, WorkItemEntityType entityType, bool includeDeleted, CancellationToken token);

        /// <summary>
        /// Same as the read above, but keyed by the entity's client Guid instead of a string id.
        /// </summary>
        Task<List<RelatedRecord>> ReadRelatedRecordsForEntityByClientId
            (Guid entityClientId, WorkItemEntityType entityType, bool includeDeleted, CancellationToken token);

        /// <summary>
        /// Identifies one link by both of its ends, each given as an id string with its entity
        /// type.
        /// </summary>
        Task<RelatedRecord> ReadRelatedRecordForRelationship(string entityId, WorkItemEntityType entityType, string otherEntityId, WorkItemEntityType otherEntityType, CancellationToken token = default(CancellationToken));

        Task<RelatedRecord> ReadRelatedRecordByEntityClientId(Guid clientId, CancellationToken token);

        /// <summary>Reads related records that are pending send.</summary>
		Task<List<RelatedRecord>> ReadRelatedRecordsPendingSend(CancellationToken token);

		/// <summary>Reads related records that have a SendError flag.</summary>
		Task<List<RelatedRecord>> ReadRelatedRecordsWithSendError(CancellationToken token);

        /// <summary>
        /// Limits the pending-send read to one entity named by id and type.
        /// </summary>
        Task<List<RelatedRecord>> ReadRelatedRecordsPendingSendForEntity(string entityId, WorkItemEntityType entityType, CancellationToken token); 

        Task<List<RelatedRecord>> ReadRelatedRecordsPendingSendForEntityClientId(Guid entityClientId, CancellationToken token);

        /// <summary>
        /// The optional SQLiteConnection lets the delete run on a connection the caller supplies,
        /// such as one in an open transaction.
        /// </summary>
        Task<int> DeleteRelatedRecordsForEntity(string entityId, WorkItemEntityType entityType, CancellationToken token, 
            SQLiteConnection transaction = null);

        /// <summary>Merges server side changes.</summary>
		Task UpdateFromServer(RelatedRecord relatedRecord, CancellationToken token);

		/// <summary>Updates the send error related record.</summary>
		Task UpdateFailedToSend(RelatedRecord relatedRecord, CancellationToken token);
    }
}
