/*
 * Syncs drawing versions between the device and the server. PullItem fetches the versions for one
 * drawing, maps them to local entities, merges them while keeping local annotations and sync
 * state, and then publishes a sync-success event. Push collects the versions pending send and
 * stops early when there are none or the device is offline. Otherwise it passes them to
 * PushNewVersion, which posts each version's annotations either directly or through the
 * custom-annotation service, depending on a per-enterprise feature flag. The per-version results
 * are then folded into one PushResult. Identifier is stored by PullItem and reused by the
 * custom-annotation post, so pushes depend on the most recent PullItem call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models.Drawings;
using Field.Mobile.Common.Sync;
using Field.Strings;
using Unity;
using Field.Mobile.DrawingModule.Sync.Interfaces;
using Field.DTOs;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.DrawingModule.Services;
using System.Net.Http;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using global::Common.Events;

namespace Field.Mobile.DrawingModule.Sync.Processors
{
    /// <summary>
    /// Takes part in sync as a per-record puller keyed by ProjectItemIdentifier and as a pusher;
    /// the project-level pull path is left empty.
    /// </summary>
    public class DrawingVersionSyncProcessor : BaseSyncProcessor<IDrawingVersionRepository, DrawingVersion>, IDrawingVersionSyncProcessor,
        IPullIndividualRecords<DrawingVersion, ProjectItemIdentifier>, IPushRecords
    {
        [Dependency]
        public IDrawingVersionRepository VersionRepository { get; set; }

        [Dependency]
        public IFeatureService FeatureService { get; set; }

        [Dependency]
        public DrawingDataService DrawingDataService { get; set; }

        [Dependency]
        public ICustomAnnotationRepository CustomAnnotationRepo { get; set; }

        [Dependency]
        public IRelatedRecordService RelatedRecordService { get; set; }

        [Dependency]
        public IDrawingManagementRepository DrawingManagementRepository { get; set; }

        /// <summary>
        /// Holds the identifier from the last PullItem call; PushNewVersion passes it to
        /// PostCustomAnnotationsAsync.
        /// </summary>
        public ProjectItemIdentifier Identifier { get; set; }

        protected override string GetRequestUri(object identifier)
        {
            // No URI from this hook; PullItem and PushNewVersion build their endpoints with
            // RequestUriBuilder instead.
            return null;
        }

        /// <summary>
        /// Versions are pulled per drawing only, through PullItem; the project-level Pull does
        /// nothing.
        /// </summary>
        public override Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            return Task.CompletedTask;
        }

        public async Task PullItem(ProjectItemIdentifier identifier, bool userRequested, CancellationToken token)
        {
            Identifier = identifier;
            // The entity type is set before BuildEndpoint runs, so the endpoint is built from an
            // identifier already tagged as a drawing version.
            identifier.ItemEntityType =  Field.DTOs.Enums.WorkItemEntityType.DrawingVersion;
            string requestUri = RequestUriBuilder.BuildEndpoint(identifier);

            // Fetch Drawing Versions
            var drawingResponse = await TryFetchRemoteEntities<List<DrawingVersionDto>>(requestUri,
                DrawingLocalization.Drawing_Versions, AppSettingService.SyncDelay.DrawingVersionSyncDelaySeconds, token, userRequested).ConfigureAwait(false);
            List<DrawingVersionDto> drawingResult = drawingResponse.Result;

            // A null result means the fetch failed, so the method returns before the merge; local
            // versions stay untouched and no success event is published.
            if (drawingResult == null)
            {
                Logger.Log("Not merging drawing versions fetch since exception was thrown");
                return;
            }

            List<DrawingVersion> drawingVersions = drawingResult.Select(x => DrawingVersion.MapFromDto(x)).ToList();

            //update drawing version annotations table
            await VersionRepository.UpdateVersionRetainAnnotsAndSyncState(drawingVersions, token).ConfigureAwait(false);
            Logger.Log($"Finished merge for Drawing Versions {drawingResult}");

            EventAggregator.GetEvent<DrawingSyncSuccessfulEvent>().Publish(DrawingSyncKey.Versions);
        }

        //Check if there is offline drawing revision
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            // True when at least one version is still waiting to be sent.
            return (await VersionRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false)).Any();
        }

        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            // Reports nothing, as null rather than an empty list.
            return null;
        }
        public async Task<PushResult> Push(CancellationToken token)
        {
            Logger.Log("[DrawingVersions.PUSH] Push starting...");
            List<DrawingVersion> versionsToPush = await VersionRepository.GetAllRecordsPendingSend(token);
            // An empty queue counts as Success, not Complete.
            if (!versionsToPush.Any())
            {
                return FinishPush(PushResultType.Success, "[DrawingVersions.PUSH] No dirty records to push");
            }
            // Being offline is also reported as Success, and the versions stay pending for a later
            // push.
            bool isOnline = TeamConnectionService.CheckConnection(token);
            if (!isOnline)
            {
                return FinishPush(PushResultType.Success, "[DrawingVersions.PUSH] Offline. Push aborted.");
            }

            try
            {
                var results = await PushNewVersion(versionsToPush.ToList(), token);
                // Any Success result wins over all others; for example, results [Complete,
                // Success, Cancelled] give Success.
                if (results.Any(r => r.PushResultType == PushResultType.Success))
                {
                    return FinishPush(PushResultType.Success, "[DrawingVersions.PUSH] Waiting for new entity in annotation to sync. Push aborted.");
                }

                // Otherwise the first result that is not Complete is returned as is. For example,
                // [Complete, Cancelled] returns that Cancelled result, and an all-Complete list
                // falls through to Complete.
                var errorResult = results.FirstOrDefault(r => r.PushResultType != PushResultType.Complete);
                
                return errorResult ?? FinishPush(PushResultType.Complete, "[DrawingVersions.PUSH] Push complete!");
            }
            catch (OperationCanceledException e) //IMPORTANT -- there will be problems if this catch isn't here
            {
                // Cancellation is turned into a Cancelled result instead of escaping to the
                // caller.
                return FinishPush(PushResultType.Cancelled, e.Message);
            }
            catch (ServerErrorException e) //IMPORTANT -- there will be problems if this catch isn't here
            {
                LogException(e);
                return FinishPush(PushResultType.Cancelled, $"Internal server error: {e.InternalServerErrorMessage}");
            }
        }

        private async Task<List<PushResult>> PushNewVersion(List<DrawingVersion> versions, CancellationToken cancellationToken)
        {
            var listOfPushResults = new List<PushResult>();
            foreach (var version in versions)
            {
                PushResult pushResultToBeReturned;
                try
                {
                    // The flag is checked per version using that version's EnterpriseId, so
                    // versions from different enterprises in one batch can take different posting
                    // paths.
                    bool customAnnotationEnabled = await FeatureService?.IsFeatureEnabled((int)version.EnterpriseId, "CustomAnnotationEnabled", default);

                    // Both branches below replace this empty response.
                    MobileResponse<DrawingVersionDto> result = new MobileResponse<DrawingVersionDto>();
                    if (!customAnnotationEnabled)
                    {
                        string requestUri = RequestUriBuilder.BuildEndpoint(version);
                        // Without custom annotations, the raw Annotations string is the request
                        // body.
                        result = await RestService.Post<string, MobileResponse<DrawingVersionDto>>(requestUri, version.Annotations, cancellationToken);
                    }
                    else
                    {
                        result = await DrawingDataService.PostCustomAnnotationsAsync(version, true, Identifier, cancellationToken);
                    }

                    // The drawing is read before the outcome is judged because both the failure
                    // branch and the sent branch clear its IsPendingSend flag.
                    var drawingItem = await DrawingManagementRepository.Read(version.DrawingId, cancellationToken).ConfigureAwait(false);
                    //metadata check for open in edit mode without revising version issue
                    if ((result == null) || (result?.HttpStatusCode != null && result?.HttpStatusCode != HttpStatusCode.OK) || (result.HasError && result.Result is null))
                    {
                        Logger.Log("[DrawingVersion.PUSH] Errors from Version revise");

                        /*
                        The reason why we are not deleting or reverting is beacuse, we dont know if it was a request time 
                        out on customer facing side or an internal server side error.
                        and - 
                        We also decided that the reason for server error is mostly because of above case - request timeout
                        */
                        await Repository.UpdateFailedToSend(version, cancellationToken);
                        // The version is flagged as failed and its custom annotations are queued
                        // again, so a later push retries them instead of losing them.
                        await CustomAnnotationRepo.MarkForSending(version.Id, cancellationToken);
                        drawingItem.IsPendingSend = false;

                        await DrawingManagementRepository.Upsert(drawingItem, cancellationToken).ConfigureAwait(false);
                        // Result is often null on this path, so the message may carry no version
                        // number.
                        pushResultToBeReturned = FinishPush(PushResultType.Cancelled, $"[DrawingVersion.PUSH] {result?.Result?.VersionNumber}");

                    }
                    else if (!result.HasError && result.Result is null)
                    {
                        // No error and no entity means the server accepted the request without
                        // returning the revision yet. Nothing is marked sent locally, and Push
                        // will report Success for the whole batch.
                        pushResultToBeReturned = FinishPush(PushResultType.Success, "[DrawingVersions.PUSH] Waiting for new entity in annotation to sync. Push aborted.");
                    }
                    else
                    {
                        Logger.Log($"[DrawingVersion.PUSH] Updating {  result.Result.VersionNumber } as sent");
                        // The local version is marked sent and its annotations are cleared before
                        // saving, so it no longer appears in GetAllRecordsPendingSend.
                        version.MarkAsSent();
                        version.Annotations = string.Empty;
                        await Repository.Upsert(version, cancellationToken);

                        // Comes back as server-revised version
                        DrawingVersion revisedAsDrawingVersion = DrawingVersion.MapFromDto(result.Result);
                        revisedAsDrawingVersion.MarkAsSent();
                        revisedAsDrawingVersion.Annotations = string.Empty;

                        // Custom annotations tied to the revised version's Id are marked deleted
                        // before that version is saved.
                        await CustomAnnotationRepo.MarkAsDeleted(revisedAsDrawingVersion.Id, cancellationToken);
                        await Repository.Upsert(revisedAsDrawingVersion, cancellationToken);

                        drawingItem.IsPendingSend = false;

                        await DrawingManagementRepository.Upsert(drawingItem, cancellationToken).ConfigureAwait(false);
                        // Only this branch yields Complete, and it also publishes the
                        // PushedVersion event.
                        pushResultToBeReturned = FinishPush(PushResultType.Complete, "[DrawingVersions.PUSH] Push complete!");
                        EventAggregator.GetEvent<DrawingSyncSuccessfulEvent>().Publish(DrawingSyncKey.PushedVersion);
                    }
                }
                catch (ServerErrorException ex)
                {
                    // This mirrors the failure branch above but leaves the drawing's IsPendingSend
                    // flag unchanged. Exceptions other than ServerErrorException leave the loop
                    // and reach Push's own catch blocks.
                    Logger.Log("[DrawingVersion.PUSH] Errors from Version revise" + ex.Message);

                    /*
                    The reason why we are not deleting or reverting is beacuse, we dont know if it was a request time 
                    out on customer facing side or an internal server side error.
                    and - 
                    We also decided that the reason for server error is mostly because of above case - request timeout
                    */
                    await Repository.UpdateFailedToSend(version, cancellationToken);
                    await CustomAnnotationRepo.MarkForSending(version.Id, cancellationToken);
                    pushResultToBeReturned = FinishPush(PushResultType.Cancelled, $"[DrawingVersion.PUSH] {ex.Message}");
                }
                // One result is added per version, in input order, for Push to rank.
                listOfPushResults.Add(pushResultToBeReturned);
            }
            return listOfPushResults;

        }

    }
}
