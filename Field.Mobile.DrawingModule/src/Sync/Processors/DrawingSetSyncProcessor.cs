/*
 * Fetches a project's drawing sets from the server, maps each one and upserts them into the
 * repository given to the constructor, then publishes a sets-synced event. Pull checks the
 * identifier first, and PullDrawingSets gets its URI from GetRequestUri. It fetches through
 * TryFetchRemoteEntities, which returns a null result when the fetch fails; in that case the
 * method stops before any store write or event.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Drawings;
using Field.Mobile.Common.Repositories;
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
    /// <summary>
    /// Pulls a project's drawing sets and upserts them; per-item pulls do nothing.
    /// </summary>
    public class DrawingSetSyncProcessor : BaseSyncProcessor<IDrawingSetRepository, DrawingSet>, IDrawingSetSyncProcessor
    {
        /// <summary>
        /// Set once in the constructor and used by PullDrawingSets for all writes.
        /// </summary>
        private readonly IDrawingSetRepository _drawingSetRepository;

        public DrawingSetSyncProcessor(IDrawingSetRepository drawingSetRepository)
        {
            _drawingSetRepository = drawingSetRepository;
        }

        /// <summary>
        /// A non-project identifier or the empty project is logged and ignored, so nothing is
        /// fetched and no event is published.
        /// </summary>
        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            if (!(identifier is ProjectIdentifier projectIdentifier) || projectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                Logger.Log("[PULL] - DrawingSetSyncProcessor.Pull]: identifier is null, cannot pull drawing sets");
                return;
            }

            await PullDrawingSets(projectIdentifier, userRequested, token);
        }

        protected override string GetRequestUri(object identifier)
        {
            // Casts without a check; Pull validates the identifier before this is reached.
            return RequestUriBuilder.BuildEndpoint((ProjectIdentifier)identifier, "drawingSets");
        }

        public Task PullItem(ProjectItemIdentifier id, bool userRequested, CancellationToken token)
        {
            return Task.CompletedTask;
        }

        private async Task PullDrawingSets(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            var requestUri = GetRequestUri(projectIdentifier);

            var apiTimer = Logger.LogTimer($"[{nameof(DrawingSetSyncProcessor)} : {nameof(Pull)}] - [API : {projectIdentifier}]");
            // Uses the same sync delay setting as the drawing management pulls rather than a
            // setting of its own.
            var drawingSetResult = await TryFetchRemoteEntities<System.Collections.Generic.List<DrawingSetDto>>(requestUri, "Drawing Sets", AppSettingService.SyncDelay.DrawingManagementSyncDelaySeconds, token, userRequested);
            var drawingSetResults = drawingSetResult.Result;
            apiTimer.Log();

            // A null result means the fetch failed, so stored sets stay as they are and no success
            // event goes out.
            if (drawingSetResults == null)
            {
                Logger.Log($"Not merging results from drawings fetch since exception was thrown");
                return;
            }

            // Each returned DTO becomes one DrawingSet, so the list has as many entries as the
            // server sent.
            var drawingSets = drawingSetResults.Select(x => DrawingSet.MapFromDto(x)).ToList();

            // Unlike drawings and areas, an empty answer does not clear stored sets, so sets
            // removed on the server stay on the device.
            if (drawingSets.Any())
            {
                await _drawingSetRepository.UpsertAll(drawingSets, token).ConfigureAwait(false);
            }

            // Published after any successful fetch, including an empty one.
            EventAggregator.GetEvent<DrawingSyncSuccessfulEvent>().Publish(DrawingSyncKey.Sets);
        }
    }
}
