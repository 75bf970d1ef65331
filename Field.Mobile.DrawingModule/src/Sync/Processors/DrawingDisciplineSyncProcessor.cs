/*
 * Pulls a project's drawing disciplines from the remote API and writes them through the repository
 * passed to the constructor. Pull checks the identifier, and PullDrawingDiscplines then fetches,
 * maps and stores the disciplines. A non-empty result is upserted. An empty one deletes the
 * project's stored disciplines. Unlike the area processor, nothing here catches exceptions, so
 * fetch, cancellation and repository errors reach the caller.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.DrawingModule.Sync.Interfaces;
using Field.Models.Drawings;

namespace Field.Mobile.DrawingModule.Sync.Processors
{
    public class DrawingDisciplineSyncProcessor :
        BaseSyncProcessor<IDrawingDisciplineRepository, DrawingDiscipline>, IDrawingDisciplineSyncProcessor
    {
        /// <summary>
        /// All writes in this class go through this injected repository, not the base class's
        /// Repository.
        /// </summary>
        private readonly IDrawingDisciplineRepository _drawingDisciplineRepository;

        public DrawingDisciplineSyncProcessor(IDrawingDisciplineRepository drawingDisciplineRepository)
        {
            _drawingDisciplineRepository = drawingDisciplineRepository;
        }

        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            // An invalid or empty identifier is logged and the method returns without fetching or
            // publishing an event.
            if (!(identifier is ProjectIdentifier projectIdentifier) ||
                projectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                Logger
                    .Log(
                        "[PULL] - DrawingDisciplineSyncProcessor.Pull]: identifier is null, cannot pull drawing disciplines");
                return;
            }

            await PullDrawingDiscplines(projectIdentifier, userRequested, token);
        }

        protected override string GetRequestUri(object identifier)
        {
            // The direct cast relies on Pull having checked the type already; any other identifier
            // type would throw here.
            var projectId = (ProjectIdentifier)identifier;
            return RequestUriBuilder.BuildEndpoint(projectId, "drawingDisciplines");
        }

        private async Task PullDrawingDiscplines(ProjectIdentifier projectIdentifier, bool userRequested,
            CancellationToken token)
        {
            var requestUri = GetRequestUri(projectIdentifier);
            var apiTimer =
                Logger.LogTimer(
                    $"[{nameof(DrawingDisciplineSyncProcessor)} : Pull Disciplines] - [API : {projectIdentifier}]");
            var drawingDiscplineResult = await TryFetchRemoteEntities<System.Collections.Generic.List<DrawingDisciplineDto>>(requestUri, "Drawing Disciplines", AppSettingService.SyncDelay.DrawingSyncDelaySeconds, token, userRequested);
            var drawingDiscplineResults = drawingDiscplineResult.Result;
            apiTimer.Log();

            // A null result means the fetch failed. Nothing is stored, but a
            // DrawingSyncSuccessfulEvent is still published, keyed Drawings.
            if (drawingDiscplineResults == null)
            {
                Logger.Log("Not merging results from drawings disciplines fetch since exception was thrown");
                EventAggregator
                    .GetEvent<DrawingSyncSuccessfulEvent>()
                    .Publish(DrawingSyncKey.Drawings);
                return;
            }
            
            var drawingDisciplines = drawingDiscplineResults.Select(x => DrawingDiscipline.MapFromDto(x)).ToList();
            // An empty list is treated as the project having no disciplines, so its stored
            // disciplines are deleted.
            if (drawingDisciplines.Any())
            {
                await _drawingDisciplineRepository.UpsertAll(drawingDisciplines, token).ConfigureAwait(false);
            }
            else
            {
                await _drawingDisciplineRepository.DeleteDisciplinesByProjectId(projectIdentifier.ProjectId, token);
            }
            
            // This event is reached only after the upsert or delete has finished.
            EventAggregator
                .GetEvent<DrawingSyncSuccessfulEvent>()
                .Publish(DrawingSyncKey.Disciplines);
        }
    }
}
