/*
 * Exposes drawings to the host's related-records feature: it lists a project's drawings as
 * RelatedRecord entries, maps a client id to a server id, looks up one drawing by client id, and
 * supplies the relationship endpoints. Drawing lists come from the drawing service and single
 * drawings from the local drawing repository. Both go through CreateRelatedFromDrawing, so every
 * record has the same shape. SyncItems starts a background pull of drawing items through the sync
 * manager.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Models;
using System.Linq;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Strings;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Repositories;
using Field.Models.Drawings;

namespace Field.Mobile.DrawingModule
{
    public class DrawingRelatableEntity : IRelatableEntity
    {
        private IDrawingService _drawingService = null;
        private ISyncManager _syncManager = null;
        private IDrawingManagementRepository _drawingRepository;

        public WorkItemEntityType EntityType => WorkItemEntityType.Drawing;
        public string EntityTypeDisplay => DrawingLocalization.Drawing_Prefix;
        public string EntityTypePluralDisplay => DrawingLocalization.Drawing_Items;
        public bool CanBeRelatedTo => true;

        public Type SyncType => typeof(Drawing);

        public DrawingRelatableEntity(IDrawingService drawingService, 
            ISyncManager syncManager, IDrawingManagementRepository drawingRepository)
        {
            _drawingService = drawingService;
            _syncManager = syncManager;
            _drawingRepository = drawingRepository;
        }

        public async Task<RelatedRecord> GetSingleEntityByClientId(Guid clientId, ProjectIdentifier identifier, CancellationToken token)
        {
            // Returns a RelatedRecord with no fields set, whatever the client id or project.
            return await Task.FromResult(new RelatedRecord());
        }

        public async Task<List<RelatedRecord>> GetRelatableRecordsForProject(ProjectIdentifier project)
        {
            var drawings = await _drawingService.GetDrawingListAsync(project.ProjectId);
            var statusConverter = new WorkflowStateToStringConverter();

            // Each drawing maps to one record in list order; an empty drawing list gives an empty
            // result.
            return drawings.Select(x => CreateRelatedFromDrawing(x, statusConverter)).ToList();
        }

        public void SyncItems(ProjectIdentifier identifier)
        {
            // The false flag and project identifier go straight to StartBackgroundPull for
            // DrawingItem; SyncItems returns as soon as that call does.
            _syncManager.StartBackgroundPull<DrawingItem>(false, identifier);
        }

        public async Task<string> GetRelatedRecordCreateUri(string entityId)
        {
            // Both the create and delete URIs come from the shared relations endpoint builder and
            // ignore entityId, so every drawing gets the same address.
            return await Task.FromResult(RequestUriBuilder.BuildEndpoint("relations", "UpsertRelationship"));
        }

        public async Task<string> GetRelatedRecordDeleteUri(string entityId)
        {
            return await Task.FromResult(RequestUriBuilder.BuildEndpoint("relations", "DeleteRelationship"));
        }

        public async Task<string> GetEntityIdForClientId(Guid clientId, CancellationToken token)
        {
            DrawingItem drawing = await _drawingRepository.ReadByClientId(clientId, token);
            // A missing drawing or one with Id 0 yields null, so callers get a string only for a
            // nonzero Id; for example, Id 42 gives "42".
            return drawing != null && drawing.Id != 0 ? drawing.Id.ToString() : null;
        }

        public async Task<RelatedRecord> CreateRelatableRecordForItemIdentifier(ProjectItemIdentifier itemIdentifier, CancellationToken token)
        {
            // ConfigureAwait(false) lets the rest of the method continue off the captured context;
            // nothing after it touches UI state.
            var drawing = await _drawingRepository.ReadByClientId(itemIdentifier.ItemClientId, token).ConfigureAwait(false);
            var statusConverter = new WorkflowStateToStringConverter();

            RelatedRecord record = null;
            // An unknown client id returns null rather than an empty record.
            if (drawing != null)
            {
                record = CreateRelatedFromDrawing(drawing, statusConverter);
            }
            return record;
        }

        private RelatedRecord CreateRelatedFromDrawing(DrawingItem drawing, WorkflowStateToStringConverter statusConverter)
        {
            // Only the id, display text, type id and client id are filled; OtherEntityTypeId
            // stores the Drawing enum value as an int.
            return new RelatedRecord
            {
                OtherEntityId = drawing.Id.ToString(),
                OtherEntityDisplayString = drawing.RelatedRecordDisplay,
                OtherEntityTypeId = (int)WorkItemEntityType.Drawing,
                OtherEntityClientId = drawing.ClientId
            };
        }
    }
}
