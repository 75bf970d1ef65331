/*
 * Pulls a project's drawing data from the server into local repositories, and can refresh a single
 * drawing. Pull checks the project identifier, then runs three stages in order: project settings,
 * drawing areas, and drawings. Each stage fetches through TryFetchRemoteEntities, maps DTOs to
 * models, writes them through a repository and publishes DrawingSyncSuccessfulEvent with a stage
 * key. A null fetch result makes a stage log and return without writing. An empty area or drawing
 * list deletes that project's local rows, and the drawings stage ends by queuing background
 * caching and removing obsolete files.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Drawings;
using Field.DTOs.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Mobile.DrawingModule.Sync.Interfaces;
using Field.Models.Drawings;
using Field.Strings;
using Prism.Events;
using Unity;

namespace Field.Mobile.DrawingModule.Sync.Processors
{
    /// <summary>
    /// The repository and cache service properties are filled by Unity property injection when the
    /// container resolves this class, so they are null on an instance built with plain
    /// construction.
    /// </summary>
    public class DrawingManagementSyncProcessor : BaseSyncProcessor<IDrawingManagementRepository, DrawingItem>, IDrawingManagementSyncProcessor
    {
        [Dependency]
        public IDrawingRevisionRepository RevisionRepository { get; set; }

        [Dependency]
        public IDrawingVersionRepository VersionRepository { get; set; }

        /// <summary>
        /// Has the same interface type as the base class's repository type argument; the drawing
        /// reads and writes in this class go through this property.
        /// </summary>
        [Dependency]
        public IDrawingManagementRepository DrawingManagementRepository { get; set; }

        [Dependency]
        public IDrawingBackgroundCacheService BackgroundCacheService { get; set; }

        [Dependency]
        public IDrawingProjectSettingsRepository DrawingProjectSettingsRepository { get; set; }

        [Dependency]
        public IDrawingAreaRepository DrawingAreaRepository { get; set; }

        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            // Anything that is not a ProjectIdentifier, including null, fails the pattern match,
            // and so does ProjectIdentifier.Empty; in both cases nothing is fetched.
            if (!(identifier is ProjectIdentifier projectIdentifier) || projectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                Logger.Log("[PULL] - DrawingManagementSyncProcessor.Pull]: identifier is null, cannot pull drawing logs");
                return;
            }

            // The stages are awaited one after another; a stage whose fetch result is null only
            // logs and returns, so the later stages still run.
            await PullDrawingProjectSettings(projectIdentifier, userRequested, token)
                .ConfigureAwait(false);

            await PullDrawingAreas(projectIdentifier, userRequested, token)
                .ConfigureAwait(false);

            await PullDrawings(projectIdentifier, userRequested, token);
        }

        /// <summary>
        /// The endpoint returns one settings DTO, which TeamMapper maps and upserts; when the fetch
        /// fails, the stored settings are left as they are.
        /// </summary>
        public async Task PullDrawingProjectSettings(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "drawingProjectSettings");
            var drawingSettingsResult = await TryFetchRemoteEntities<DrawingProjectSettingsDto>(requestUri, "drawingProjectSettings", AppSettingService.SyncDelay.DrawingManagementSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            var drawingSettingsResults = drawingSettingsResult.Result;

            // A null Result is the only failure signal checked here; no Key-specific handling is
            // done for settings.
            if (drawingSettingsResults == null)
            {
                Logger.Log($"Not merging results from drawing project settings fetch since exception was thrown");
                return;
            }

            await DrawingProjectSettingsRepository.Upsert(TeamMapper.Instance.Map<DrawingProjectSettings>(drawingSettingsResults), token)
                .ConfigureAwait(false);

            EventAggregator.GetEvent<DrawingSyncSuccessfulEvent>().Publish(DrawingSyncKey.Settings);
        }

        public async Task PullDrawingAreas(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "drawingAreas");
            var drawingAreasResult = await TryFetchRemoteEntities<System.Collections.Generic.List<DrawingAreaDto>>(requestUri, "drawingAreas", AppSettingService.SyncDelay.DrawingManagementSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            var drawingAreasResults = drawingAreasResult.Result;

            if (drawingAreasResults == null)
            {
                Logger.Log($"Not merging results from drawing areas fetch since exception was thrown");
                return;
            }

            // Each area DTO maps to exactly one DrawingArea.
            var drawingAreas = drawingAreasResults.Select(x => DrawingArea.MapFromDto(x)).ToList();

            if (drawingAreas.Any())
            {
                await DrawingAreaRepository.UpsertAll(drawingAreas, token).ConfigureAwait(false);
            }
            // Coming in empty, mobile will use this to clear DB from old data
            else
            {
                await DrawingAreaRepository.DeleteAreasByProjectId(projectIdentifier.ProjectId, token);
            }

            // Published after either branch, so an empty server list still counts as a successful
            // areas sync.
            EventAggregator.GetEvent<DrawingSyncSuccessfulEvent>().Publish(DrawingSyncKey.Areas);
        }

        /// <summary>
        /// Builds the versioned drawings endpoint for a valid project and returns null for anything
        /// else; PullDrawings relies on that null to stop early.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            if (identifier is ProjectIdentifier projectItemIdentifier && !projectItemIdentifier.Equals(ProjectIdentifier.Empty))
            {
                return new TeamUriBuilder().ProjectEndpoint(projectItemIdentifier).Drawings().BuildVersionedEndpoint();
            }

            Logger?.Log("[ERROR] - Invalid Project Identifier - DrawingManagementSyncProcessor.GetRequestUri");
            return default;
        }

        /// <summary>
        /// Refreshes only the drawing's own record; versions and revisions are not fetched by this
        /// call.
        /// </summary>
        public async Task PullItem(ProjectItemIdentifier identifier, bool userRequested, CancellationToken token)
        {
            await PullDrawingCoreData(identifier, userRequested, token).ConfigureAwait(false);

            Logger.Log("Drawing versions and core data sync complete.");
        }

        private async Task PullDrawingCoreData(ProjectItemIdentifier identifier, bool userRequested, CancellationToken token)
        {
            var requestUri = RequestUriBuilder.BuildEndpoint(identifier);
            var drawingResponse = await TryFetchRemoteEntities<ExpandedDrawingDto>(requestUri, DrawingLocalization.Drawing_Item, AppSettingService.SyncDelay.DrawingManagementSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            // hasError can be true even when Result is non-null, and in that case the merge below
            // is still skipped.
            var hasError = NotifyIfErrorOccured(drawingResponse.Key, identifier, $"Drawing {identifier.ItemId}", userRequested);

            var drawingResult = drawingResponse.Result;

            if (drawingResult == null || hasError)
            {
                var localDrawing = await DrawingManagementRepository.GetDrawingByIdAsync(identifier.ItemId, token).ConfigureAwait(false);

                // Only an existing local drawing is marked. For example, a 404 sets it to
                // SyncState.NotFound and a 403 sets it to NotAuthorized, and the record is saved
                // so the UI can show why it is stale. Any other failure key leaves the local row
                // unchanged.
                if (localDrawing != null)
                    // handle 404 error here
                    switch (drawingResponse.Key)
                    {
                        case FailedSyncKey.NotFound:
                            localDrawing.SyncStatus = Field.Models.Enums.SyncState.NotFound;
                            await DrawingManagementRepository.Upsert(localDrawing, token).ConfigureAwait(false);
                            break;

                        case FailedSyncKey.Forbidden:
                            localDrawing.SyncStatus = Field.Models.Enums.SyncState.NotAuthorized;
                            await DrawingManagementRepository.Upsert(localDrawing, token).ConfigureAwait(false);
                            break;
                    }

                Logger.Log("Not merging Drawing Item fetch since exception was thrown");
                return;
            }

            // Replaces the stored drawing with the server copy through Upsert; no merge with the
            // local record takes place.
            var drawingItem = DrawingItem.MapFromDto(drawingResult);

            await DrawingManagementRepository.Upsert(drawingItem, token).ConfigureAwait(false);

            Logger.Log($"Finished merge for Drawing Item {drawingResult}");

            EventAggregator.GetEvent<DrawingSyncSuccessfulEvent>().Publish(DrawingSyncKey.CoreData);
        }

        private async Task PullDrawingVersions(ProjectItemIdentifier identifier, bool userRequested, CancellationToken token)
        {
            // Sets the entity type before BuildEndpoint so that the URI targets the drawing's
            // version list instead of the drawing itself.
            identifier.ItemEntityType = WorkItemEntityType.DrawingVersion;
            
            var requestUri = RequestUriBuilder.BuildEndpoint(identifier);
            var drawingResponse = await TryFetchRemoteEntities<System.Collections.Generic.List<DrawingVersionDto>>(requestUri, DrawingLocalization.Drawing_Versions, AppSettingService.SyncDelay.DrawingManagementSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            var drawingVersionResult = drawingResponse.Result;

            if (drawingVersionResult == null)
            {
                Logger.Log("Not merging Drawing versions fetch since exception was thrown");
                return;
            }

            // Local versions are loaded for this drawing only, so Merge compares against that
            // drawing's rows and not the whole project.
            var localVersions = await VersionRepository.GetDrawingVersionsByDrawingId(identifier.ItemId, token)
                .ConfigureAwait(false);

            var drawingVersions = drawingVersionResult.Select(DrawingVersion.MapFromDto).ToList();
            await VersionRepository.Merge(localVersions, drawingVersions, token).ConfigureAwait(false);

            Logger.Log($"Finished merge for Drawing versions {identifier.ItemId}");

            EventAggregator.GetEvent<DrawingSyncSuccessfulEvent>().Publish(DrawingSyncKey.VersionsAll);
        }

        private async Task PullDrawings(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            // A null URI means the identifier was invalid; SyncFailedEvent is raised so listeners
            // hear about the failure even though no request was made.
            var requestUri = GetRequestUri(projectIdentifier);

            if (requestUri == null)
            {
                Logger.Log("[ERROR] - Sync Failed - Invalid project identifier");
                EventAggregator.GetEvent<SyncFailedEvent<ProjectIdentifier>>().Publish(projectIdentifier);
                return;
            }

            // The timer covers only the network fetch, because it is logged before any mapping or
            // database work.
            var apiTimer = Logger.LogTimer($"[{nameof(DrawingManagementSyncProcessor)} : {nameof(Pull)}] - [API : {projectIdentifier}]");
            var drawingResult = await TryFetchRemoteEntities<System.Collections.Generic.List<ExpandedDrawingDto>>(requestUri, DrawingLocalization.Drawing_Items, AppSettingService.SyncDelay.DrawingManagementSyncDelaySeconds, token, userRequested);
            var drawingResults = drawingResult.Result;
            apiTimer.Log();
            // Every failure publishes the project-level SyncFailedEvent. A Forbidden key also
            // publishes a list-level failure for the drawing entity type, so screens listing
            // drawings can react to missing permission.
            if (drawingResults == null)
            {
                Logger.Log($"[ERROR] - Sync Failed - {drawingResult.Key} : Not merging results from drawings fetch");
                EventAggregator.GetEvent<SyncFailedEvent<ProjectIdentifier>>().Publish(projectIdentifier);

                switch (drawingResult.Key) {
                    case FailedSyncKey.Forbidden:
                        EventAggregator.GetEvent<SyncFailedEvent<ProjectEntityListIdentifier>>().Publish(new ProjectEntityListIdentifier(projectIdentifier, WorkItemEntityType.Drawing));
                        break;
                }

                return;
            }
           
            // Each expanded DTO yields one drawing, plus its CurrentVersion and CurrentRevision,
            // so the three lists have equal length. For example, 5 drawings from the server give 5
            // drawings, 5 versions and 5 revisions.
            var drawings = drawingResults.Select(x => DrawingItem.MapFromDto(x)).ToList();

            var versions = drawingResults.Select(x => DrawingVersion.MapFromDto(x.CurrentVersion)).ToList();
            var revisions = drawingResults.Select(x => DrawingRevision.MapFromDto(x.CurrentRevision)).ToList();

            if (drawings.Any())
            {
                // All three local sets are read before any merge starts, so each Merge compares
                // against the state that existed before this sync.
                var localDrawings = await DrawingManagementRepository.GetDrawings(projectIdentifier.ProjectId, token).ConfigureAwait(false);
                var localVersions = await VersionRepository.GetDrawingVersionsByProjectId(projectIdentifier.ProjectId, token).ConfigureAwait(false);
                var localRevisions = await RevisionRepository.GetDrawingRevisionsByProjectId(projectIdentifier.ProjectId, token).ConfigureAwait(false);

                // Drawings, versions and revisions are merged against project-wide local data, one
                // repository after another.
                await DrawingManagementRepository.Merge(localDrawings, drawings, token).ConfigureAwait(false);
                await VersionRepository.Merge(localVersions, versions, token).ConfigureAwait(false);
                await RevisionRepository.Merge(localRevisions, revisions, token).ConfigureAwait(false);
            }
            else
            {
                //Coming in empty, mobile will use this to clear DB from old data
                await DrawingManagementRepository.DeleteDrawingsByProject(projectIdentifier.ProjectId, token);
                // Versions and revisions are cleared along with the drawings so that none remain
                // for drawings that no longer exist locally.
                await VersionRepository.DeleteDrawingsVersionsByProject(projectIdentifier.ProjectId, token);
                await RevisionRepository.DeleteDrawingsRevisionsByProject(projectIdentifier.ProjectId, token);
            }
         
            // Published after both the merge path and the delete path, and before background
            // caching starts.
            EventAggregator.GetEvent<DrawingSyncSuccessfulEvent>().Publish(DrawingSyncKey.Drawings);

            // Drawings are queued for caching first, then files that are no longer needed are
            // removed, in both the merge and the delete case.
            await BackgroundCacheService.EnqueueDrawings(token);
            await BackgroundCacheService.RemoveObsoleteFiles(token);
        }
    }
}
