/*
 * Keeps and looks up two-way links ("related records") between work items and other entities,
 * stored through the injected repositories. A static, lock-guarded registry maps each
 * WorkItemEntityType to an IRelatableEntity handler, which other methods use to look up entities
 * or build records for a given type. Reads merge the records found by server id with those found
 * only by client id, then filter by the other side's type. Drawing reads also fill in missing
 * display strings from the drawing repositories and sort the result. Writes mark records for
 * sending or deletion, save them through the repository and then call
 * SyncManager.StartBackgroundPush. Most async methods link the caller's token with the inherited
 * Token and swallow OperationCanceledException, returning null, an empty list, false or nothing.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Drawings;
using Field.Models.RelationshipManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.Common.Services
{
    /// <summary>
    /// Class RelatedRecordService.
    /// Implements the <see cref="BaseService" />
    /// Implements the <see cref="IRelatedRecordService" />
    /// </summary>
    /// <seealso cref="BaseService" />
    /// <seealso cref="IRelatedRecordService" />
    public class RelatedRecordService : BaseService, IRelatedRecordService
    {
        #region Fields
        /// <summary>
        /// Static, so every instance of the service shares one registry. It holds one handler per
        /// entity type, and a later registration for the same type replaces the earlier one.
        /// </summary>
        static Dictionary<WorkItemEntityType, IRelatableEntity> _relatableEntities = new Dictionary<WorkItemEntityType, IRelatableEntity>();

        /// <summary>
        /// Guards every read and write of the shared dictionary, because registration and lookups
        /// can run on different threads.
        /// </summary>
        static object _relatableEntityLock = new object();
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the related record repository.
        /// </summary>
        /// <value>The related record repository.</value>
        [Dependency]
        public IRelatedRecordRepository RelatedRecordRepository { get; set; }

        /// <summary>
        /// Gets or sets the relationship repository.
        /// </summary>
        /// <value>The relationship repository.</value>
        [Dependency]
        public IRelationshipRepository RelationshipRepository { get; set; }

        /// <summary>
        /// Gets or sets the drawing management repository.
        /// </summary>
        /// <value>The drawing management repository.</value>
        [Dependency]
        public IDrawingManagementRepository DrawingManagementRepository { get; set; }

        /// <summary>
        /// Gets or sets the drawing revision repository.
        /// </summary>
        /// <value>The drawing revision repository.</value>
        [Dependency]
        public IDrawingRevisionRepository DrawingRevisionRepository { get; set; }
        #endregion

        /// <summary>
        /// Registers the relatable entity.
        /// </summary>
        /// <param name="relatableEntity">The relatable entity.</param>
        public void RegisterRelatableEntity(IRelatableEntity relatableEntity)
        {
            // A null handler is ignored without error, so nothing is registered and nothing is
            // thrown.
            if(relatableEntity == null) return;
            lock (_relatableEntityLock)
            {
                // Indexer assignment overwrites an existing entry for the same EntityType, where
                // Dictionary.Add would throw on a duplicate key.
                _relatableEntities[relatableEntity.EntityType] = relatableEntity;
            }
        }

        /// <summary>
        /// Gets the relatable entity for type.
        /// </summary>
        /// <param name="type">The type of relatable entity needed.</param>
        /// <returns>Relatable entity associated with the <see cref="WorkItemEntityType" /></returns>
        public IRelatableEntity GetRelatableEntityForType(WorkItemEntityType type)
        {
            // Stays null when no handler is registered for the type, so every caller has to check
            // for null.
            IRelatableEntity relatableEntity = null;
            lock(_relatableEntityLock)
            {
                // The key check and the read happen under the same lock, so no other thread can
                // clear or replace the entry between them.
                if(_relatableEntities.ContainsKey(type))
                {
                    relatableEntity = _relatableEntities[type];
                }
            }
            return relatableEntity;
        }

        /// <summary>
        /// Gets the relatable entities.
        /// </summary>
        /// <returns>List&lt;IRelatableEntity&gt;.</returns>
        public List<IRelatableEntity> GetRelatableEntities()
        {
            List<IRelatableEntity> relatables = null;
            lock(_relatableEntityLock)
            {
                // ToList copies the values while the lock is held, so the caller gets a separate
                // list and can iterate it without the lock. Registrations made later do not show
                // up in it.
                relatables = _relatableEntities.Values.ToList();
            }
            return relatables;
        }

        /// <summary>
        /// Empties the static registry, so it affects every instance of the service, not only this
        /// one.
        /// </summary>
        internal void ClearRelatableEntitiesForTest()
        {
            lock (_relatableEntityLock)
            {
                _relatableEntities.Clear();
            }
        }
        #region Related records
        /// <summary>
        /// Deletes the related record asynchronous.
        /// </summary>
        /// <param name="relatedRecord">The related record.</param>
        /// <param name="token">The token.</param>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        public async Task<bool> DeleteRelatedRecord(RelatedRecord relatedRecord, CancellationToken token = default(CancellationToken))
        {
            // The linked source is cancelled when either the caller's token or the inherited Token
            // is cancelled. The using block disposes it when the method returns.
            using(var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                // Stays true unless one of the two catch blocks below runs.
                bool shouldDelete = true;
                try
                {
                    // The matching record in the opposite direction is found before anything is
                    // changed, so the lookup still sees the original record.
                    RelatedRecord otherRelatedRecord = await ReadOtherRelatedRecord(relatedRecord, linkedCts.Token);

                    // Deletion is recorded by marking the record and saving it through Update. The
                    // server is told about it later, by the background push started below.
                    relatedRecord.MarkForDeletion();
                    await RelatedRecordRepository.Update(relatedRecord, linkedCts.Token).ConfigureAwait(false);

                    // The link may exist in one direction only. In that case only the record that
                    // was passed in gets marked.
                    if(otherRelatedRecord != null)
                    {
                        otherRelatedRecord.MarkForDeletion();
                        await RelatedRecordRepository.Update(otherRelatedRecord, linkedCts.Token).ConfigureAwait(false);
                    }
                    // Runs only after every marked record has been saved, so the push can pick up
                    // both deletions.
                    SyncManager.StartBackgroundPush(true);
                }
                catch(InvalidOperationException)
                {
                    // Both caught exception types make the method return false instead of letting
                    // the exception reach the caller.
                    shouldDelete = false;
                }
                catch(OperationCanceledException)
                {
                    shouldDelete = false;
                }
                
                return shouldDelete;
            }
        }

        /// <summary>
        /// Gets the related record for relationship with entities.
        /// </summary>
        /// <param name="entityId">The entity identifier.</param>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="otherEntityId"></param>
        /// <param name="otherEntityType"></param>
        /// <param name="token"></param>
        /// <returns>Task&lt;RelatedRecord&gt;.</returns>
        public async Task<RelatedRecord> GetRelatedRecord(string entityId, WorkItemEntityType entityType, string otherEntityId, WorkItemEntityType otherEntityType, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Looks the record up directly by both ids and both types. The repository's
                    // result is returned as is, so it may be null.
                    return await RelatedRecordRepository.ReadRelatedRecordForRelationship(entityId, entityType, otherEntityId, otherEntityType, linkedCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                }
                // Reached only after cancellation, so a null here cannot be told apart from a
                // record that was not found.
                return null;
            }
        }

        /// <summary>
        /// Finds an entity by the client id with a given project identifier.
        /// </summary>
        /// <param name="clientId">Client id of the entity to find</param>
        /// <param name="entityType">The <see cref="WorkItemEntityType"/>.</param>
        /// <param name="identifier">The identifier to use when looking.</param>
        /// <param name="token">Cancellation token</param>
        /// <returns>The found related record entity.</returns>
        public async Task<RelatedRecord> GetSingleEntityByClientId(Guid clientId, WorkItemEntityType entityType, ProjectIdentifier identifier, CancellationToken token = default(CancellationToken))
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // If no handler is registered for the type, this empty record is returned. The
                    // caller then gets a non-null empty record, and null means only that the call
                    // was cancelled.
                    RelatedRecord relatedRecord = new RelatedRecord();
                    IRelatableEntity _relatableEntity = GetRelatableEntityForType(entityType);
					if (_relatableEntity != null)
					{
						// The caller's token, not the linked one, is handed to the handler.
						relatedRecord = await _relatableEntity.GetSingleEntityByClientId(clientId, identifier, token);
					}


					return relatedRecord;
				}
				catch (OperationCanceledException)
				{
				}
				return null;
			}
		}

        /// <summary>
        /// Gets the related record by entity client identifier.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="token">The token.</param>
        /// <returns>Task&lt;RelatedRecord&gt;.</returns>
        public async Task<RelatedRecord> GetRelatedRecordByEntityClientId(Guid clientId, CancellationToken token = default(CancellationToken))
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // This empty instance is replaced on the next line, so the result is whatever
                    // the repository returns, and that may be null.
                    RelatedRecord relatedRecord = new RelatedRecord();

                    // The caller's token, not the linked one, is passed to the repository here as
                    // well.
                    relatedRecord = await RelatedRecordRepository.ReadRelatedRecordByEntityClientId(clientId, token);

                    return relatedRecord;
                }
                catch (OperationCanceledException)
                {
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the entity's Related Records for other entities
        /// </summary>
        /// <param name="entityIdentifier"></param>
        /// <param name="otherEntityType"></param>
        /// <param name="includedDeleted"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<List<RelatedRecord>> GetEntityRelatedRecords(ProjectItemIdentifier entityIdentifier, WorkItemEntityType otherEntityType, bool includedDeleted, CancellationToken token)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Gets the merged list of records found by server id and by client id,
                    // including deleted ones when includedDeleted is true.
                    List<RelatedRecord> recordsForEntity = await ReadRelatedRecordsForItemIdentifier(entityIdentifier, includedDeleted, linkedCts.Token);
                    // Keeps only the links whose other side has the requested type, by comparing
                    // the enum's integer value with OtherEntityTypeId.
                    List<RelatedRecord> relatedRecords = recordsForEntity.Where(r => r.OtherEntityTypeId == (int)otherEntityType).ToList();

                    return relatedRecords?.ToList();
                }
                catch (OperationCanceledException)
                {
                }
                // On cancellation an empty list is returned, never null.
                return new List<RelatedRecord>();
            }
        }

        /// <summary>
        /// Gets the entity's Related Records of all other entities 
        /// </summary>
        /// <param name="entityIdentifier"></param>
        /// <param name="includedDeleted"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<List<RelatedRecord>> GetEntityRelatedRecords(ProjectItemIdentifier entityIdentifier, bool includedDeleted, CancellationToken token)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    List<RelatedRecord> recordsForEntity = await ReadRelatedRecordsForItemIdentifier(entityIdentifier, includedDeleted, linkedCts.Token);

                    // Returns a copy of the merged list, with no filtering by the other side's
                    // type.
                    return recordsForEntity.ToList();
                }
                catch (OperationCanceledException)
                {
                }
                return new List<RelatedRecord>();
            }
        }

        public async Task<List<RelatedRecord>> ReadRelatedRecordsForEntity(string entityId, WorkItemEntityType entityType, bool includeDeleted, CancellationToken token)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    List<RelatedRecord> recordsForEntity = await RelatedRecordRepository.ReadRelatedRecordsForEntity(entityId.ToString(), entityType, true, token).ConfigureAwait(false);
                    // Leaves out links to Drawing and DrawingRevision entities;
                    // GetEntityRelatedRecordDrawings is the method that handles those links.
                    IEnumerable<RelatedRecord> relatedRecords = recordsForEntity.Where(r => r.OtherEntityTypeId != (int)WorkItemEntityType.Drawing && r.OtherEntityTypeId != (int)WorkItemEntityType.DrawingRevision);

                    return relatedRecords.ToList();
                }
                catch (OperationCanceledException)
                {
                }
                return new List<RelatedRecord>();
            }
        }

        /// <summary>
        /// Finds every record for an item, whether or not the item has a server id yet. It is
        /// shared by the read methods and by CreateRelatedRecords.
        /// </summary>
        async Task<List<RelatedRecord>> ReadRelatedRecordsForItemIdentifier(ProjectItemIdentifier entityIdentifier, bool includeDeleted, CancellationToken token)
        {
            List<RelatedRecord> recordsForEntity = new List<RelatedRecord>();

            // An ItemId of 0 means the item has no server id yet, so it can only be found by
            // client id.
            if (entityIdentifier.ItemId == 0)
            {
                // The item has no server id, so the client-id lookup is the only one made.
                recordsForEntity = await RelatedRecordRepository.ReadRelatedRecordsForEntityByClientId(entityIdentifier.ItemClientId, entityIdentifier.ItemEntityType, includeDeleted, token);
            }
            else
            {
                // The client-id lookup is made even when a server id exists, to catch records that
                // are stored under the client id only.
                var overlookedRecords = await RelatedRecordRepository.ReadRelatedRecordsForEntityByClientId(entityIdentifier.ItemClientId, entityIdentifier.ItemEntityType, includeDeleted, token);

                // Only client-id matches with a blank EntityId are kept, since the id lookup below
                // searches by the ItemId string. A null result becomes an empty sequence.
                IEnumerable<RelatedRecord> overlookedRelatedRecords = overlookedRecords?.Where(r => string.IsNullOrWhiteSpace(r.EntityId)) ?? Enumerable.Empty<RelatedRecord>();

                // In this branch ItemId is never 0, so the ItemId string is always used: ItemId 42
                // gives "42".
                string entityId = entityIdentifier.ItemId == 0 ? entityIdentifier.ItemClientId.ToString() : entityIdentifier.ItemId.ToString();
                var records = await RelatedRecordRepository.ReadRelatedRecordsForEntity(entityId, entityIdentifier.ItemEntityType, includeDeleted, token);
                IEnumerable<RelatedRecord> recordsById = records ?? Enumerable.Empty<RelatedRecord>();

                // Records found by id come first, followed by the client-id records with a blank
                // EntityId.
                recordsForEntity = recordsById.Concat(overlookedRelatedRecords).ToList();
            }

            return recordsForEntity;
        }

        /// <summary>
        /// Gets the entity's Related Records of Drawing Records and Drawings 
        /// </summary>
        /// <param name="entityIdentifier"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<List<RelatedRecord>> GetEntityRelatedRecordDrawings(ProjectItemIdentifier entityIdentifier, CancellationToken token = default(CancellationToken))
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Deleted records are left out here, and the caller's token is passed instead
                    // of the linked one.
                    List<RelatedRecord> relatedRecords = await ReadRelatedRecordsForItemIdentifier(entityIdentifier, false, token).ConfigureAwait(false);

                    //Drawing Revision Records
                    List<RelatedRecord> drawingRevRecords = relatedRecords.Where(r => r.OtherEntityTypeId == (int)WorkItemEntityType.DrawingRevision).ToList();

                    // Collects the ids of revision links that still have no display string. A null
                    // OtherEntityId becomes 0, and a non-numeric one makes Convert.ToInt64 throw
                    // FormatException, which the catch below does not handle.
                    List<long> drawingRevIds = drawingRevRecords.Where(r => string.IsNullOrEmpty(r.OtherEntityDisplayString)).Select(x => Convert.ToInt64(x.OtherEntityId ?? "0")).ToList();
                    // Every revision of the project is loaded in one call and then filtered in
                    // memory, instead of making one query per record.
                    var revisions = await DrawingRevisionRepository.GetDrawingRevisionsByProjectId(entityIdentifier.ProjectId, token);

                    var revisionsFiltered = revisions.Where(rev => drawingRevIds.Contains(rev.Id)).ToList();

                    foreach (RelatedRecord revRecord in drawingRevRecords)
                    {
                        // Records that already carry a display string are left unchanged.
                        if (!string.IsNullOrEmpty(revRecord.OtherEntityDisplayString)) { continue; }

                        // If no revision has this id, the record keeps its empty display string
                        // but is still returned.
                        DrawingRevision revision = revisionsFiltered.FirstOrDefault(x => x.Id == Convert.ToInt64(revRecord.OtherEntityId ?? "0"));
                        if (revision == null) { continue; }

                        // Makes one drawing fetch for each revision record that still needs a
                        // display string.
                        DrawingItem drawing = await DrawingManagementRepository.GetDrawingByIdAsync(revision.DrawingId, token);
                        if (drawing != null)
                        {
                            // Adds an area prefix only when the drawing has an area label. For
                            // example, label "Level 2", sheet "A101" and name "Floor Plan" give
                            // "Level 2 - A101 - Floor Plan"; with no label the result is "A101 -
                            // Floor Plan".
                            string area = string.IsNullOrEmpty(drawing.DrawingAreaKey?.Label) ? string.Empty : drawing.DrawingAreaKey.Label + " - ";
                            revRecord.OtherEntityDisplayString = area + drawing.SheetNumber + " - " + drawing.SheetName;
                        }
                    }

                    //Drawing Records
                    List<RelatedRecord> relatedDrawingRecords = relatedRecords.Where(x => x.OtherEntityTypeId == (int)WorkItemEntityType.Drawing).ToList();

                    // Drawing links and revision links are combined into one list before it is
                    // sorted.
                    relatedDrawingRecords.AddRange(drawingRevRecords);

                    // Sorts by display string using StringsAsNumbersComparer.
                    return relatedDrawingRecords.OrderBy(x => x.OtherEntityDisplayString, new StringsAsNumbersComparer()).ToList();
                }
                catch (OperationCanceledException)
                {
                }
                return new List<RelatedRecord>();
            }
        }

        /// <summary>
        /// Gets the entity related drawings asc.
        /// </summary>
        /// <param name="entityId">The entity identifier.</param>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="token">The token.</param>
        /// <returns>Task&lt;List&lt;DrawingItem&gt;&gt;.</returns>
        public async Task<List<DrawingItem>> GetEntityRelatedDrawings(string entityId, WorkItemEntityType entityType, CancellationToken token = default(CancellationToken))
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var drawings = new List<DrawingItem>();

                    // Deleted records are left out, so drawings whose links were deleted are not
                    // returned.
                    List<RelatedRecord> relatedRecords = await RelatedRecordRepository.ReadRelatedRecordsForEntity(entityId, entityType, false, linkedCts.Token).ConfigureAwait(false);

                    //Drawing Records
                    IEnumerable<RelatedRecord> relatedDrawingRecords = relatedRecords.Where(x => x.OtherEntityTypeId == (int)WorkItemEntityType.Drawing);

                    foreach (RelatedRecord record in relatedDrawingRecords)
                    {
                        // Makes one repository call per drawing link, and drawings that are not
                        // found are skipped. A non-numeric OtherEntityId makes Convert.ToInt64
                        // throw FormatException.
                        DrawingItem drawing = await DrawingManagementRepository.GetDrawingByIdAsync(Convert.ToInt64(record.OtherEntityId ?? "0"), linkedCts.Token).ConfigureAwait(false);
                        if (drawing != null)
                        {
                            drawings.Add(drawing);
                        }
                    }
                    // The drawings are sorted by SheetNumber using StringsAsNumbersComparer.
                    return drawings.OrderBy(x => x.SheetNumber, new StringsAsNumbersComparer()).ToList();
                }
                catch (OperationCanceledException)
                {
                }
                return new List<DrawingItem>();
            }
        }

        /// <summary>
        /// Relate the entity to drawings.
        /// </summary>
        /// <param name="entityId">The entity identifier.</param>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="drawings">The drawings.</param>
        /// <param name="token">The token.</param>
        /// <returns>Task.</returns>
        public async Task RelateEntityToDrawings(string entityId, WorkItemEntityType entityType, List<DrawingItem> drawings, CancellationToken token = default(CancellationToken))
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // A blank entity id, the id "0" or a null drawing list ends the method without
                    // saving anything or starting a push.
                    if (!string.IsNullOrWhiteSpace(entityId) && entityId != "0" && drawings != null)
                    {
                        List<RelatedRecord> relatedRecords = new List<RelatedRecord>();

                        foreach (var drawing in drawings)
                        {
                            // Checks each drawing for an existing link first, so the same entity
                            // and drawing are not linked twice.
                            RelatedRecord existing = await RelatedRecordRepository.ReadRelatedRecordForRelationship(entityId, entityType, drawing.Id.ToString(), WorkItemEntityType.Drawing, linkedCts.Token).ConfigureAwait(false);
                            if(existing == null)
							{
                                // Creates only the link from the entity to the drawing, and takes
                                // the display string from the drawing.
                                RelatedRecord relatedRecord = new RelatedRecord
                                {
                                    EntityId = entityId,
                                    EntityTypeId = (int)entityType,
                                    OtherEntityId = drawing.Id.ToString(),
                                    OtherEntityTypeId = (int)WorkItemEntityType.Drawing,
                                    OtherEntityDisplayString = drawing.RelatedRecordDisplay,
                                    RelationType = "PEER"
                                };
                                // Marked so that the background push sends the new record.
                                relatedRecord.MarkForSending();

                                relatedRecords.Add(relatedRecord);
                            }
                        }

                        // Called even when every drawing was already linked and the list is empty,
                        // and the push below still starts.
                        await RelatedRecordRepository.CreateAll(relatedRecords, linkedCts.Token).ConfigureAwait(false);
                        SyncManager.StartBackgroundPush(true);
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }
        }
		#endregion

		/// <summary>
		/// Creates the relationship for the given annotation to the entity identified by the identifier.
		/// </summary>
		/// <param name="identifier">Entity identifier.</param>
		/// <param name="annotationId">Annotation identifier.</param>
		/// <param name="token">Cancellation token.</param>
		public async Task CreateRelationshipForAnnotation(ProjectItemIdentifier identifier, Guid annotationId, CancellationToken token = default)
        {
            using (CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Links a drawing markup, identified by its client id, to the item. The item's
                    // type is mapped by the method below, so any type other than Rfi, Submittal or
                    // Issue is saved as EntityType.Undefined.
                    Relationship relationship = new Relationship
                    {
                        RelatedEntityType = EntityTypeToWorkItemEntityType(identifier.ItemEntityType),
                        RelatedEntityId = identifier.ItemId,
                        RelatedEntityClientId = identifier.ItemClientId,
                        EntityType = EntityType.DrawingMarkup,
                        EntityClientId = annotationId
                    };
                    // The relationship is saved without starting a background push.
                    await RelationshipRepository.Create(relationship, linkedCts.Token).ConfigureAwait(false);
                }
                catch(OperationCanceledException)
                {

                }
            }
        }

        /// <summary>
        /// Translates the given entity type into a relationship entity type
        /// </summary>
        /// <param name="entityType"></param>
        /// <returns></returns>
        public EntityType EntityTypeToWorkItemEntityType(WorkItemEntityType entityType)
        {
            // Types not listed here map to EntityType.Undefined.
            switch(entityType)
            {
                case WorkItemEntityType.Rfi:
                    return EntityType.RFI;
                case WorkItemEntityType.Submittal:
                    return EntityType.Submittal;
                case WorkItemEntityType.Issue:
                    return EntityType.Issue;
            }
            return EntityType.Undefined;
        }

        /// <summary>
        /// Creates related records for the given other entities.
        /// </summary>
        public async Task CreateRelatedRecords(ProjectItemIdentifier entityIdentifier, IEnumerable<Tuple<ProjectItemIdentifier, object>> otherEntities, CancellationToken token)
        {
            // Uses the caller's token only, without the linked source, and reads only Item1 of
            // each pair.
            try
            {
                List<RelatedRecord> relatedToRecords = new List<RelatedRecord>();
                foreach (var otherPair in otherEntities)
                {
                    var otherId = otherPair.Item1;
                    // A handler must be registered for the type of every other entity before this
                    // runs, because the result is used without a null check.
                    var otherRelatable = GetRelatableEntityForType(otherId.ItemEntityType);
                    // The handler's record is used here only for its display string.
                    var otherRecord = await otherRelatable.CreateRelatableRecordForItemIdentifier(otherId, token);

                    var relatedRecord = new RelatedRecord
                    {
                        EntityId = entityIdentifier.ItemId == 0 ? entityIdentifier.ItemClientId.ToString() : entityIdentifier.ItemId.ToString(),
                        EntityClientId = entityIdentifier.ItemClientId,
                        EntityTypeId = (int)entityIdentifier.ItemEntityType,
                        OtherEntityId = otherId.ItemId.ToString(),
                        OtherEntityTypeId = (int)otherId.ItemEntityType,
                        OtherEntityDisplayString = otherRecord.OtherEntityDisplayString,
                        RelationType = "PEER",
                    };

                    relatedToRecords.Add(relatedRecord);
                }

                // Hands the records to the overload below, which removes duplicates, saves them
                // and starts the push.
                await CreateRelatedRecords(entityIdentifier, relatedToRecords, token).ConfigureAwait(false);
            }
            catch(OperationCanceledException)
            {

            }
        }

        /// <summary>
        /// Create related records for RelatedRecords
        /// </summary>
        public async Task CreateRelatedRecords(ProjectItemIdentifier entityIdentifier, IEnumerable<RelatedRecord> relatedRecords, CancellationToken token)
        {
            using(CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // The existing records include deleted ones, so a link that was deleted
                    // earlier still stops the same link from being created again.
                    List<RelatedRecord> existingRelations = await ReadRelatedRecordsForItemIdentifier(entityIdentifier, true, linkedCts.Token);

                    //Ensure that the entity id is set
                    foreach (var relatedRecord in relatedRecords)
                    {
                        // Replaces the caller's values on every record. Because GetEntityId always
                        // uses ItemId, a new item with ItemId 0 gets the EntityId "0".
                        relatedRecord.EntityId = GetEntityId(entityIdentifier);
                        relatedRecord.EntityTypeId = (int)entityIdentifier.ItemEntityType;
                        relatedRecord.EntityClientId = entityIdentifier.ItemClientId;
                    }

                    //Don't resend an existing record
                    var newRecords = relatedRecords.Where(r => r != null && (string.IsNullOrWhiteSpace(r.OtherEntityId) || string.IsNullOrWhiteSpace(r.EntityId) || (!string.IsNullOrWhiteSpace(r.EntityId) && !r.EntityId.Equals(r.OtherEntityId, StringComparison.OrdinalIgnoreCase))) && r.EntityClientId != r.OtherEntityClientId && !existingRelations.Any(e => e.OtherEntityTypeId == r.OtherEntityTypeId && e.OtherEntityId == r.OtherEntityId));
                    // newRecords is a deferred query, so it is evaluated here and again by ToList
                    // below, after this loop has changed each record.
                    foreach (var newRecord in newRecords)
                    {
                        newRecord.RelationType = "PEER";
                        newRecord.MarkForSending();
                    }

					// Runs even when nothing new passed the filter, and the push below still
					// starts.
					await RelatedRecordRepository.CreateAll(newRecords.ToList(), linkedCts.Token);
                    SyncManager.StartBackgroundPush(true);
                }
                catch(OperationCanceledException)
                {

                }
            }
        }

        /// <summary>
        /// Items are keyed by their numeric ItemId.
        /// </summary>
        string GetEntityId(ProjectItemIdentifier entityIdentifier)
        {
            // The switch has only a default case, so every type returns the ItemId string, and
            // ItemId 0 returns "0".
            switch(entityIdentifier.ItemEntityType)
            {
                default:
                    return entityIdentifier.ItemId.ToString();
            }
        }

        /// <summary>
        /// Asks the handler for the target's type to build the record, then saves it through the
        /// shared CreateRelatedRecords path. If no handler is registered or the handler returns
        /// null, nothing is created.
        /// </summary>
        public async Task CreateRelatedRecordFromIdentifiers(ProjectItemIdentifier fromIdentifier, ProjectItemIdentifier toIdentifier, CancellationToken token)
        {
            using(CancellationTokenSource linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    IRelatableEntity relatable = GetRelatableEntityForType(toIdentifier.ItemEntityType);
                    if(relatable != null)
                    {
                        RelatedRecord newRecord = await relatable.CreateRelatableRecordForItemIdentifier(toIdentifier, linkedCts.Token).ConfigureAwait(false);
                        if(newRecord != null)
                        {
                            await CreateRelatedRecords(fromIdentifier, new List<RelatedRecord>{newRecord}, linkedCts.Token).ConfigureAwait(false);
                        }
                    }
                }
                catch(OperationCanceledException)
                {
                }
            }
        }
        /// <summary>
        /// Finds the record for the same link in the opposite direction, with the entity and other
        /// sides swapped. Returns null when there is no such record.
        /// </summary>
        private async Task<RelatedRecord> ReadOtherRelatedRecord(RelatedRecord relatedRecord, CancellationToken token = default(CancellationToken))
        {
            //Get corresponding reciprocated record
            if (relatedRecord == null)
            {
                return null;
            }

            WorkItemEntityType entityType;
            // The integer type ids are turned back into enum values. The parse result is ignored,
            // and a numeric string parses even when it is not a defined enum member.
            Enum.TryParse(relatedRecord.EntityTypeId.ToString(), out entityType);
            WorkItemEntityType otherEntityType;
            Enum.TryParse(relatedRecord.OtherEntityTypeId.ToString(), out otherEntityType);

            // The ids and types are swapped: the other side becomes the entity and the entity
            // becomes the other side.
            RelatedRecord otherRelatedRecord = await RelatedRecordRepository.ReadRelatedRecordForRelationship(relatedRecord.OtherEntityId, otherEntityType, relatedRecord.EntityId, entityType, token).ConfigureAwait(false);

            //Check if the relationship was with a new entity.  id.EntityId will be zero in this case
            if (otherRelatedRecord == null && relatedRecord.OtherEntityClientId != Guid.Empty)
            {
                // Of the other entity's links, only the one pointing back at this entity is taken.
                List<RelatedRecord> otherEntityRecords = await RelatedRecordRepository.ReadRelatedRecordsForEntityByClientId(relatedRecord.OtherEntityClientId, otherEntityType, true, token).ConfigureAwait(false);
                // For example, if this record links entity "42" to a new other entity, the other
                // entity's records are searched for one that points back at type EntityTypeId with
                // id "42", or at this entity's client id.
                otherRelatedRecord = otherEntityRecords.FirstOrDefault(r => r.OtherEntityTypeId == relatedRecord.EntityTypeId
                    && (r.OtherEntityId == relatedRecord.EntityId || (r.OtherEntityClientId != Guid.Empty && r.OtherEntityClientId == relatedRecord.EntityClientId)));
            }

            // Null when neither lookup found a record pointing back.
            return otherRelatedRecord;
        }
    }
}
