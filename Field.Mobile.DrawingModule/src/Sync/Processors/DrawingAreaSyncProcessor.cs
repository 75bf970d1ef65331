/*
 * Pulls a project's drawing areas from the remote API and reconciles the local repository with
 * them. Pull checks the identifier and builds the versioned endpoint through GetRequestUri. It
 * then fetches and maps the DTOs to models, and either merges them with the project's stored areas
 * or deletes those areas when the server returned none. Failures and cancellation are logged and
 * swallowed, so callers never see an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs.Drawings;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.DrawingModule.Sync.Interfaces;
using Field.Models.Drawings;

namespace Field.Mobile.DrawingModule.Sync.Processors
{
    public class DrawingAreaSyncProcessor : BaseSyncProcessor<IDrawingAreaRepository, DrawingArea>, IDrawingAreaSyncProcessor
    {
        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            try
            {
                token.ThrowIfCancellationRequested();

                // An identifier that is not a ProjectIdentifier, or is the empty one, ends the
                // pull before any network call, and no success event is published.
                if (!(identifier is ProjectIdentifier projectIdentifier) || projectIdentifier.Equals(ProjectIdentifier.Empty))
                {
                    Logger?.Log($"[ERROR] - Failed to pull drawing areas - Invalid identifier");
                    return;
                }

                var requestUri = GetRequestUri(identifier);

                if (requestUri == null)
                {
                    Logger?.Log($"[ERROR] - Failed to pull drawing areas - Invalid uri");
                    return;
                }

                var apiTimer = Logger.LogTimer($"[{nameof(DrawingAreaSyncProcessor)}] : [Pull] - [API : {projectIdentifier}]");
                var result = await TryFetchRemoteEntities<IEnumerable<DrawingAreaDto>>(requestUri, nameof(DrawingArea), AppSettingService.SyncDelay.DrawingAreaSyncDelaySeconds, token, userRequested).ConfigureAwait(false);
                var data = result.Result;
                apiTimer.Log();

                // A null payload means the fetch failed; result.Key names the failure reason, and
                // the local store is left untouched.
                if (data == null)
                {
                    Logger?.Log($"[ERROR] - Failed to pull drawing areas : {Enum.GetName(typeof(FailedSyncKey), result.Key)}");
                    return;
                }

                var models = data.Select(x => DrawingArea.MapFromDto(x)).ToList();

                if (models.Any())
                {
                    // The stored areas are read first so Merge can compare them against the fresh
                    // models.
                    var existing = await Repository.ReadAreasByProjectId(projectIdentifier.ProjectId, token);

                    MergeResult<DrawingArea> mergeResult = await Repository.Merge(existing, models, token);
                    Logger?.Log($"[MERGE] - {mergeResult.MergeMessage}");
                }
                else
                {
                    var deletedCount = await Repository.DeleteAreasByProjectId(projectIdentifier.ProjectId, token);
                    Logger?.Log($"[DELETED] - Removed {deletedCount} {typeof(DrawingArea)} records.");
                }
                
                // The event is published only after a merge or delete completes; every early
                // return and caught exception skips it.
                EventAggregator?.GetEvent<DrawingSyncSuccessfulEvent>()?.Publish(DrawingSyncKey.Areas);
            }
            catch (OperationCanceledException)
            {
                Logger?.Log($"[CANCELLED] - {nameof(DrawingAreaSyncProcessor)} : {nameof(Pull)}");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[EXCEPTION] - {nameof(DrawingAreaSyncProcessor)} : {nameof(Pull)} - {ex.Message}");
            }
        }

        protected override string GetRequestUri(object identifier)
        {
            if (!(identifier is ProjectIdentifier projectIdentifier) || projectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                return null;
            }

            var builder = new TeamUriBuilder();

            return builder
                .ProjectEndpoint(projectIdentifier)
                .DrawingAreas()
                .BuildVersionedEndpoint();
        }
    }
}
