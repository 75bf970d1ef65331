/*
 * Syncs drawing revisions for a single drawing. Project-level Pull and GetRequestUri do nothing
 * here, so revisions arrive only through PullItem. PullItem fetches the revision list and upserts
 * the mapped models into the base repository, then publishes DrawingSyncSuccessfulEvent with the
 * Revisions key.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Drawings;
using Field.DTOs.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.DrawingModule.Sync.Interfaces;
using Field.Models.Drawings;
using Field.Strings;
using Prism.Events;

namespace Field.Mobile.DrawingModule.Sync.Processors
{
    public class DrawingRevisionSyncProcessor : BaseSyncProcessor<IDrawingRevisionRepository, DrawingRevision>, IDrawingRevisionSyncProcessor
    {
        /// <summary>
        /// Project-wide revisions are not pulled here; this completes at once without any request.
        /// </summary>
        public override Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            return Task.CompletedTask;
        }

        protected override string GetRequestUri(object identifier)
        {
            return default;
        }

        public async Task PullItem(ProjectItemIdentifier identifier, bool userRequested, CancellationToken token)
        {
            // Sets the entity type before building the endpoint, so the request targets this
            // drawing's revisions.
            identifier.ItemEntityType = WorkItemEntityType.DrawingRevision;

            var requestUri = RequestUriBuilder.BuildEndpoint(identifier);
            var drawingResponse = await TryFetchRemoteEntities<System.Collections.Generic.List<DrawingRevisionDto>>(requestUri, DrawingLocalization.Drawing_Revisions, AppSettingService.SyncDelay.DrawingRevisionSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            var drawingResult = drawingResponse.Result;

            if (drawingResult == null)
            {
                Logger.Log("DrawingRevision Merge] - Skipping merge, remote drawing result was missing.");
                return;
            }

            var drawingRevisions = drawingResult.Select(x => DrawingRevision.MapFromDto(x)).ToList();

            // An empty list writes nothing and deletes nothing, yet the success event below is
            // still published.
            if (drawingRevisions.Any())
            {
                await Repository.UpsertAll(drawingRevisions, token).ConfigureAwait(false);
            }

            Logger.Log($"Finished merge for Drawing Revision {drawingResult}");
            EventAggregator.GetEvent<DrawingSyncSuccessfulEvent>().Publish(DrawingSyncKey.Revisions);
        }
    }
}
