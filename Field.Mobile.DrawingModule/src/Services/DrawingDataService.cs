/*
 * Moves drawing data between the server and the local repositories: it creates new drawing
 * versions with their markups, fills linked-record ids into markup XFDF before posting, and pulls
 * the latest drawing, revision and relationship data into local storage. Before any markup post,
 * UpdateXfdfAsync rewrites each markup's linked-record GUID to a server id. If any markup is still
 * unresolved, the post is held back and the data is marked for sending instead. Remote drawing
 * metadata fetches are limited to one caller at a time by a static semaphore that every instance
 * shares. Most methods log failures and return a default, null or false result instead of
 * throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Models;
using Field.Models.Drawings;
using Field.Models.Interfaces;
using Field.Models.RelationshipManagement;
using Prism.Events;
using Unity;

namespace Field.Mobile.DrawingModule.Services
{
    /// <summary>
    /// Dependencies are filled by Unity property injection after construction, so every member
    /// below expects the container to have resolved them before any call.
    /// </summary>
    public class DrawingDataService : BaseService, IDrawingDataService
    {
        [Dependency]
        public IConnectionService ConnectionService { get; set; }

        [Dependency]
        public IRestService RestService { get; set; }

        [Dependency]
        public IFeatureService FeatureService { get; set; }

        [Dependency]
        public ICustomAnnotationService CustomAnnotationService { get; set; }

        [Dependency]
        public IListFilterService FilterService { get; set; }

        [Dependency]
        public IRelatedRecordService RelatedRecordService { get; set; }

        [Dependency]
        public IRelationshipService RelationshipService { get; set; }

        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        /// <summary>
        /// DrawingRepository and DrawingManagementRepository share one interface. The metadata
        /// paths use the first, and the offline branch of version creation uses the second.
        /// </summary>
        [Dependency]
        public IDrawingManagementRepository DrawingRepository { get; set; }

        [Dependency]
        public IDrawingVersionRepository DrawingVersionRepository { get; set; }

        [Dependency]
        public IDrawingRevisionRepository DrawingRevisionRepository { get; set; }

        [Dependency]
        public ICustomAnnotationRepository CustomAnnotationRepository { get; set; }

        [Dependency]
        public IDrawingProjectSettingsRepository DrawingProjectSettingsRepository { get; set; }

        [Dependency]
        public IRelationshipRepository RelationshipRepository { get; set; }

        [Dependency]
        public IDrawingManagementRepository DrawingManagementRepository { get; set; }

        /// <summary>
        /// Upper bound, in seconds, for how long GetRemoteDrawingMetaDataAsync waits for the fetch
        /// lock; larger requested waits are clamped to it.
        /// </summary>
        private readonly uint _maxWaitTimeSeconds = 60;
        /// <summary>
        /// Static, so a single permit is shared by every instance of the service: at most one
        /// remote metadata fetch runs at a time across the app.
        /// </summary>
        private static readonly SemaphoreSlim _remoteFetchLock = new SemaphoreSlim(1, 1);

        #region Interface Members

        /// <summary>
        /// Returns (false, null) for a null input, Unauthorized, Forbidden, cancellation or an
        /// exception. Returns (false, copy) when the copy was queued for a later send, and (true,
        /// server version) after a successful post.
        /// </summary>
        public async Task<(bool wasSaved, DrawingVersion drawingVersion)> CreateNewDrawingVersionAsync(DrawingVersion currentVersion, CancellationToken token = default)
        {
            (bool success, DrawingVersion drawingVersion) result = default;

            if (currentVersion == null)
            {
                return result;
            }

            // The post and the local saves all work on a copy, so the caller's currentVersion
            // object is never marked or cleared here.
            var tempVersion = new DrawingVersion();
            tempVersion.Copy(currentVersion);
            // Copy takes only the stored fields, so the markups to post are carried over here.
            tempVersion.CustomAnnotations = currentVersion.CustomAnnotations;

            try
            {
                token.ThrowIfCancellationRequested();

                // Online, markup ids are resolved and the version is posted. Offline, the copy,
                // its markups and the parent drawing are all marked for sending.
                if (ConnectionService.IsOnline())
                {
                    // The endpoint is built from the copy, so it targets the same drawing and
                    // version ids as currentVersion.
                    var requestUri = RequestUriBuilder.BuildEndpoint(tempVersion, "customannotations");

                    //Update associated entities in custom annotations
                    var customAnnotations = await UpdateXfdfAsync(tempVersion.CustomAnnotations,
                        new ProjectIdentifier()
                        {
                            EnterpriseId = (int)tempVersion.EnterpriseId,
                            BusinessUnitId = tempVersion.BusinessUnitId,
                            ProjectId = (int)tempVersion.ProjectId
                        },
                        token);

                    // An empty result leaves the copy's original CustomAnnotations in place, and
                    // the post then carries whatever that value is, possibly null.
                    if (!customAnnotations.IsNullOrEmpty())
                    {
                        // If any markup still points at a linked record with no server id, the
                        // post is skipped. The copy is stored locally, marked for sending, and
                        // returned unsaved.
                        if (customAnnotations.Any(ca => ca.IsPendingSend))
                        {
                            // The version, and every stored markup under its id, are flagged for
                            // sending so a later sync push retries them together.
                            tempVersion.MarkForSending();

                            await CustomAnnotationRepository.MarkForSending(tempVersion.Id, token);
                            await DrawingVersionRepository.Upsert(tempVersion, token);

                            result.success = false;
                            result.drawingVersion = tempVersion;
                            return result;
                        }

                        tempVersion.CustomAnnotations = customAnnotations;
                    }

                    // The body carries the mapped markups, the version-level Annotations text and
                    // the Status; a null markup list maps to a null list.
                    var expandedVersion = new ExpandedDrawingVersionDto
                    {
                        CustomAnnotations = tempVersion.CustomAnnotations?.Select(CustomAnnotation.MapToDto).ToList(),
                        Annotations = tempVersion.Annotations,
                        Status = tempVersion.Status
                    };

                    var response = await RestService.Post<ExpandedDrawingVersionDto, MobileResponse<DrawingVersionDto>>(requestUri, expandedVersion, token);

                    // Unauthorized logs and returns (false, null) without queuing anything, so the
                    // change is not retried by sync.
                    if (response.HttpStatusCode == HttpStatusCode.Unauthorized)
                    {
                        Logger?.Log($"[{Enum.GetName(typeof(HttpStatusCode), response.HttpStatusCode).ToUpper()}] - " +
                            "\r\n                                                " +
                            $"Create drawing version permission denied - {response.ErrorMessage}");

                        result = (false, null);
                    }
                    else if (response.HttpStatusCode.IsSuccessfulStatusCode())
                    {
                        // After a successful post, the local copy is marked sent and its large
                        // Annotations text is dropped before it is stored.
                        tempVersion.MarkAsSent();

                        // Clear the version level custom annotation endpoints field that can be very large in order to save space
                        tempVersion.Annotations = string.Empty;

                        // Stored markups under the copy's id are marked deleted. The server's
                        // version returned below supersedes them.
                        await CustomAnnotationRepository.MarkAsDeleted(tempVersion.Id, token);
                        await DrawingVersionRepository.Upsert(tempVersion, token);

                        result.success = true;
                        // Both the sent copy and the server's new version are upserted. If the
                        // server assigns a different id, both rows then exist locally.
                        result.drawingVersion = DrawingVersion.MapFromDto(response.Result);

                        await DrawingVersionRepository.Upsert(result.drawingVersion, token);

                        // Listeners are told a version was pushed only on this success path.
                        EventAggregator.GetEvent<DrawingSyncSuccessfulEvent>().Publish(DrawingSyncKey.PushedVersion);
                    }
                    else
                    {
                        Logger?.Log($"[ERROR] - Status: {response.HttpStatusCode}, Error: {response.ErrorMessage}");
                        // Forbidden is only logged and keeps the (false, null) default. Other
                        // failure statuses queue the copy for a later send, as the offline branch
                        // does.
                        if (response.HttpStatusCode != HttpStatusCode.Forbidden)
                        {
                            tempVersion.MarkForSending();

                            await CustomAnnotationRepository.MarkForSending(tempVersion.Id, token);
                            await DrawingVersionRepository.Upsert(tempVersion, token);

                            result.success = false;
                            result.drawingVersion = tempVersion;
                        }
                    }
                }
                else
                {
                    // Mark drawing and custom annotations for sending
                    tempVersion.MarkForSending();
                    await CustomAnnotationRepository.MarkForSending(tempVersion.Id, token).ConfigureAwait(false);

                    await DrawingVersionRepository.Upsert(tempVersion, token).ConfigureAwait(false);
                    // The parent drawing is also flagged, so a later sync sees that this drawing
                    // has local work to push.
                    var drawingItem = await DrawingManagementRepository.GetDrawingByIdAsync(tempVersion.DrawingId, token).ConfigureAwait(false);
                    drawingItem.MarkForSending();
                    await DrawingManagementRepository.Update(drawingItem, token).ConfigureAwait(false);

                    result.success = false;
                    result.drawingVersion = tempVersion;
                }
            }
            catch (OperationCanceledException oce)
            {
                // Cancellation or any exception returns whatever result held at that moment. An
                // error thrown after the success fields were set still returns success with the
                // server version.
                Logger.Log($"[Operation Cancelled] - Error creating new version of drawing {tempVersion?.DrawingId} : version {tempVersion?.Id} - {oce.Message}");
                return result;
            }
            catch (Exception ex)
            {
                Logger.Log($"[{ex.GetType()}] - Error creating new version of drawing {tempVersion?.DrawingId} : version {tempVersion?.Id} - {ex.Message}");
                return result;
            }
            return result;
        }

        /// <summary>
        /// Updates associated entities in XFDF
        /// </summary>
        /// <param name="customAnnotations"></param>
        /// <param name="projectIdentifier"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<List<CustomAnnotation>> UpdateXfdfAsync(IEnumerable<CustomAnnotation> customAnnotations, ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {
            // When IsNullOrEmpty reports the input empty, a new empty list is returned, never
            // null.
            if (customAnnotations.IsNullOrEmpty())
            {
                return new List<CustomAnnotation>();
            }

            var updatedAnnotations = new List<CustomAnnotation>();
            // The input is copied with ToList before iteration. Each markup object is changed in
            // place and also placed in the returned list, so callers holding the originals see the
            // new XFDF, EntityId and send state.
            foreach (var customAnnotation in customAnnotations.ToList())
            {
                string xfdf = customAnnotation.XFDF;

                // The text that GetBetween returns between "/" and ";buid" is split on '/', and
                // its last segment is taken as the linked record's client id. For example, a
                // section "a/b/c" yields "c".
                var uriSection = xfdf.GetBetween("/", ";buid");
                var capturedUriId = uriSection.Split('/').Last();

                // Set to sent - this ensures that an XFDF update will be represented as the same state for an offline or online push.
                customAnnotation.MarkAsSent();

                // Markups whose captured segment isn't a GUID keep their XFDF and stay marked
                // sent. Only GUID-bearing markups can be flagged pending below.
                var isValidGuid = Guid.TryParse(capturedUriId, out var guidOutput);
                if (isValidGuid)
                {
                    // A related record is looked up by its client GUID first. Its own EntityId is
                    // preferred; the OtherEntityId of the loaded entity is the fallback.
                    var relatedRecord = await RelatedRecordService.GetRelatedRecordByEntityClientId(guidOutput, token);
                    if (relatedRecord != null)
                    {
                        var workItem = (WorkItemEntityType)relatedRecord.EntityTypeId;
                        var record = await RelatedRecordService.GetSingleEntityByClientId(relatedRecord.EntityClientId, workItem, projectIdentifier, token);

                        // A non-numeric or empty EntityId parses to 0, which sends the lookup to
                        // the OtherEntityId fallback.
                        _ = long.TryParse(relatedRecord.EntityId, out var entityId);
                        if (entityId != 0)
                        {
                            customAnnotation.EntityId = entityId;
                            // Replace swaps every occurrence of the GUID text in the XFDF, not
                            // just the one in the captured section.
                            var newString = xfdf.Replace(capturedUriId, relatedRecord.EntityId.ToString());
                            customAnnotation.XFDF = newString;
                        }
                        else if (record != null && !string.IsNullOrWhiteSpace(record.OtherEntityId))
                        {
                            // A non-numeric OtherEntityId leaves the XFDF and EntityId unchanged.
                            if (long.TryParse(record.OtherEntityId, out var otherEntityId))
                            {
                                customAnnotation.EntityId = otherEntityId;
                                var newString = xfdf.Replace(capturedUriId, otherEntityId.ToString());
                                customAnnotation.XFDF = newString;
                            }
                        }
                    }
                    else
                    {
                        // With no related record, the first relationship stored for this client
                        // GUID supplies the server id. A RelatedEntityId of 0 is ignored.
                        var relationships = await RelationshipService.GetRelationshipsForRelatedEntityClientId(guidOutput, token).ConfigureAwait(false);
                        var relationship = relationships?.FirstOrDefault();
                        if (relationship != null && relationship.RelatedEntityId != 0)
                        {
                            customAnnotation.EntityId = relationship.RelatedEntityId;
                            var newString = xfdf.Replace(capturedUriId, relationship.RelatedEntityId.ToString());
                            customAnnotation.XFDF = newString;
                        }
                    }

                    // A markup whose EntityId is still 0 after the lookups is flagged pending.
                    // CreateNewDrawingVersionAsync and PostCustomAnnotationsAsync both hold back
                    // the whole post when any markup is flagged. A markup that already carried a
                    // nonzero EntityId stays marked sent even when no lookup matched.
                    if (customAnnotation.EntityId == 0)
                    {
                        customAnnotation.MarkForSending();
                    }
                }
                // Every input markup is returned in its original order, resolved or not.
                updatedAnnotations.Add(customAnnotation);
            }
            return updatedAnnotations;
        }

        /// <summary>
        /// Posts custom annotations for a given drawing version
        /// </summary>
        /// <param name="tmpDv"></param>
        /// <param name="isPushing">Is the sync manager pushing data? Used to determine where custom annotations should be grabbed from (already loaded or database)</param>
        /// <param name="pii"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<MobileResponse<DrawingVersionDto>> PostCustomAnnotationsAsync(DrawingVersion tmpDv, bool isPushing, ProjectItemIdentifier pii, CancellationToken token = default)
        {
            // A null version gets a synthetic BadRequest error response instead of an exception.
            if (tmpDv == null)
            {
                return new MobileResponse<DrawingVersionDto>() { HasError = true, ErrorMessage = "DrawingVersion cannot be null", HttpStatusCode = HttpStatusCode.BadRequest };
            }

            // Stays null when cancellation or an exception occurs, so callers must handle a null
            // response.
            MobileResponse<DrawingVersionDto> response = null;

            try
            {
                token.ThrowIfCancellationRequested();
                var requestUri = RequestUriBuilder.BuildEndpoint(tmpDv, "customannotations");

                // If the sync manager is pushing then custom annotations will not exist on the DrawingVersion,
                // otherwise custom annotations will be populated for a drawing version that has been created online
                if (isPushing)
                {
                    // While pushing, markups are reloaded from storage by version id, replacing
                    // whatever the object held.
                    tmpDv.CustomAnnotations = await CustomAnnotationService?.GetCustomAnnotationsForVersion(tmpDv.Id, token);
                }
                // Custom annotations will already be loaded in the viewer so the entityId values for custom annotations will be updated
                // while online to limit the potential for desync as much as possible. Custom annotations that have entity ids and or have 
                // been updated while in an offline environment will instead be updated when the SyncManager pushes
                tmpDv.CustomAnnotations = await UpdateXfdfAsync(tmpDv.CustomAnnotations, pii.ProjectIdentifier, token);

                // A pending markup yields an OK response with no error and no Result, even though
                // nothing was posted; the stored pending flags are what cause a later retry.
                if (tmpDv.CustomAnnotations.Any(ca => ca.IsPendingSend))
                {
                    // Not all XFDF contained related entity ids so avoiding pushing until a successful push can be
                    // confirmed.
                    // Keeping it marked as Pending Send, it will retry sending whenever the next available opportunity comes.
                    return new MobileResponse<DrawingVersionDto>() { HasError = false, HttpStatusCode = HttpStatusCode.OK };
                }
                var expanded = new ExpandedDrawingVersionDto
                {
                    CustomAnnotations = tmpDv.CustomAnnotations?.Select(CustomAnnotation.MapToDto).ToList(),
                    Annotations = tmpDv.Annotations,
                    Status = tmpDv.Status
                };

                // The body has the same shape as the one built in CreateNewDrawingVersionAsync,
                // but this method does no local marking or saving on the response.
                response = await RestService.Post<ExpandedDrawingVersionDto, MobileResponse<DrawingVersionDto>>(requestUri, expanded, token);
            }
            catch (OperationCanceledException oce)
            {
                Logger?.Log($"[OPERATION CANCELLED] - PostCustomAnnotationsAsync - {oce.Message}");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[EXCEPTION : {ex.GetType()}] - {nameof(PostCustomAnnotationsAsync)} - {ex.Message}");
            }
            return response;
        }

        /// <summary>
        /// Gets latest local drawing meta data for given drawing id
        /// </summary>
        /// <param name="drawingId"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<(bool success, DrawingContainer drawingContainer)> GetLocalDrawingMetaDataAsync(long drawingId, CancellationToken token = default)
        {
            // Non-positive ids, a missing drawing, a missing current version or revision,
            // cancellation and exceptions all return default, meaning (false, null).
            if (drawingId <= 0)
            {
                return default;
            }

            try
            {
                token.ThrowIfCancellationRequested();

                var tempDrawing = await DrawingRepository.GetDrawingByIdAsync(drawingId, token);

                if (tempDrawing is null)
                {
                    Logger?.Log($"[ERROR] - {nameof(GetLocalDrawingMetaDataAsync)} - Could not find drawing with ID {drawingId}");
                    return default;
                }

                // A drawing with no current version or revision id is looked up with 0. That
                // normally finds nothing and falls into the missing-entity branch below.
                var versionId = tempDrawing.CurrentVersionId.GetValueOrDefault(0);
                var revisionId = tempDrawing.CurrentRevisionId.GetValueOrDefault(0);
                var tempVersion = await DrawingVersionRepository.GetDrawingVersionById(versionId, token);
                var tempRevision = await DrawingRevisionRepository.GetDrawingRevisionById(tempDrawing.Id, revisionId, token);
                var tempCustomAnnotations = await CustomAnnotationRepository.GetCustomAnnotationsByVersionId(versionId, token);

                // The markups may be empty or null without failing the call; only the version and
                // revision are required.
                if (tempVersion is null || tempRevision is null)
                {
                    Logger?.Log($"[ERROR] - {nameof(GetLocalDrawingMetaDataAsync)} - Could not find version {versionId} " +
                        $"or revision {revisionId} for drawing {drawingId}");
                    return default;
                }

                var container = new DrawingContainer(tempDrawing, tempVersion, tempRevision, tempCustomAnnotations);

                return (true, container);
            }
            catch (OperationCanceledException oce)
            {
                Logger?.Log($"[OPERATION CANCELLED] - {nameof(GetLocalDrawingMetaDataAsync)} - {oce.Message}");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[EXCEPTION : {ex.GetType()}] - {nameof(GetLocalDrawingMetaDataAsync)} - {ex.Message}");
            }
            return default;
        }

        /// <summary>
        /// Determines if there is a version pending send - used to update the version number when updating xfdf
        /// </summary>
        /// <param name="drawingId"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<bool> HasVersionToSync(long drawingId, CancellationToken token = default)
        {
            // Returns false when the repository was not injected or the id is not positive, rather
            // than querying.
            if (drawingId <= 0 || DrawingVersionRepository is null)
            {
                return false;
            }

            return await DrawingVersionRepository.IsVersionPendingSend(drawingId, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets meta data for the drawing from the server. This method will only attempt to get the drawing meta data if the session
        /// is online, additionally it will only allow 1 thread to retrieve the drawing meta data at a time to avoid slamming GetLatestDrawing.
        /// Other threads that attempted to acquire the remote fetch lock will simply return if they were not queued within the max time count (seconds)
        /// to begin processing the request.
        /// </summary>
        /// <param name="drawingIn"></param>
        /// <param name="waitTimeSeconds"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<(bool success, DrawingContainer drawingContainer)> GetRemoteDrawingMetaDataAsync(ProjectItemIdentifier drawingIn, uint waitTimeSeconds = 10, CancellationToken token = default)
        {
            var result = new ValueTuple<bool, DrawingContainer>();

            // Seconds become milliseconds, with the value capped: a request of 10 waits 10000 ms,
            // and a request of 90 is clamped to 60 s, or 60000 ms.
            var waitTime = waitTimeSeconds <= _maxWaitTimeSeconds ? waitTimeSeconds * 1000 : _maxWaitTimeSeconds * 1000;

            // The empty-identifier check happens before the lock is taken, so invalid requests
            // never wait on the shared permit.
            if (!ConnectionService.IsOnline() || drawingIn.Equals(ProjectItemIdentifier.Empty))
            {
                Logger?.Log($"[ERROR] - {nameof(GetRemoteDrawingMetaDataAsync)} - " +
                    $"{(ConnectionService.IsOnline() ? "Project item is missing" : "Cannot fetch remote while offline")}");
                return result;
            }

            var gotSemaphore = false;

            try
            {
                token.ThrowIfCancellationRequested();

                // The call returns false if the permit isn't free within waitTime; the caller then
                // gets (false, null) without any request being made.
                gotSemaphore = await _remoteFetchLock.WaitAsync((int)waitTime, token);

                // Connectivity is checked again because the wait may have lasted long enough for
                // the device to go offline.
                if (!gotSemaphore || !ConnectionService.IsOnline())
                {
                    return result;
                }

                if (!drawingIn.IsEmpty() && drawingIn.ItemId > 0)
                {
                    var requestUri = RequestUriBuilder.BuildEndpoint(drawingIn, "latest");
                    var response = await RestService.GetMobileResponse<ExpandedDrawingDto>(requestUri, token);
                    // Only exactly 200 OK is handled as success here; other 2xx codes fall to the
                    // error branch.
                    if (response.HttpStatusCode == HttpStatusCode.OK)
                    {
                        var drawing = DrawingItem.MapFromDto(response.Result);
                        var version = DrawingVersion.MapFromDto(response.Result.CurrentVersion);
                        var revision = DrawingRevision.MapFromDto(response.Result.CurrentRevision);

                        var customAnnotsDto = response.Result?.CurrentVersion?.CustomAnnotations;

                        // The Select is deferred, so markup DTOs are mapped when the sequence is
                        // enumerated, not at this line.
                        var customAnnots = customAnnotsDto?.Select(x => CustomAnnotation.MapFromDto(x));

                        if (drawing != null && version != null && revision != null)
                        {
                            var drawingContainer = new DrawingContainer(drawing, version, revision, customAnnots);

                            if (response.Result.CurrentVersion != null)
                            {
                                // RelatedItemsCount is the number of markups on the server's
                                // current version, or 0 when that list is null. It is set before
                                // the drawing is upserted and before the container is written by
                                // UpdateLocalDatabaseAsync.
                                drawing.RelatedItemsCount = response.Result.CurrentVersion.CustomAnnotations?.Count() ?? 0;
                                await DrawingRepository.Upsert(drawing, token).ConfigureAwait(false);

                                EventAggregator.GetEvent<DrawingSyncSuccessfulEvent>().Publish(DrawingSyncKey.CoreData);
                            }

                            // Success is reported only if the local write also succeeded. The
                            // drawing upsert and event above happen even when this returns false.
                            if(await UpdateLocalDatabaseAsync(drawingContainer, token))
                            {
                                result = (true, drawingContainer);
                            }
                        }
                    }
                    else
                    {
                        // NotFound is left silent and returns (false, null), so the caller can
                        // tell a missing drawing from a logged failure.
                        if (response.HttpStatusCode == HttpStatusCode.NotFound)
                        {
                            // Not returning - The consuming object (PdfDocumentManager) will check for a remote drawing after this method returns 
                            // and delete the associated document since the drawing was not found on the remote.
                        }
                        else if (response.HasError)
                        {
                            Logger?.Log($"Error getting drawing meta data - Status: {response.HttpStatusCode} - {response.ErrorMessage}");
                        }
                        else if(response.Result == null)
                        {
                            Logger?.Log($"Error getting drawing meta data - no results");
                        }
                    }
                }
            }
            catch (OperationCanceledException oce)
            {
                Logger?.Log($"[EXCEPTION] - Operation Cancelled - {nameof(GetRemoteDrawingMetaDataAsync)} - {oce.Message}");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[EXCEPTION] - {ex.GetType().Name} - {nameof(GetRemoteDrawingMetaDataAsync)} - {ex.Message}");
            }
            finally
            {
                // The permit is released only by the caller that acquired it. The CurrentCount
                // check keeps a second release from pushing the count above its limit of one.
                if (gotSemaphore && _remoteFetchLock.CurrentCount == 0)
                {
                    _remoteFetchLock.Release();
                }
            }

            return result;
        }

        /// <summary>
        /// Merges local entities with the container provided
        /// </summary>
        /// <param name="drawingContainer"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<bool> UpdateLocalDatabaseAsync(DrawingContainer drawingContainer, CancellationToken token = default)
        {
            // Returns true only when the drawing, version and revision were all present and
            // upserted; any other outcome, including an exception, returns false.
            if (drawingContainer is null)
            {
                return false;
            }

            try
            {
                token.ThrowIfCancellationRequested();

                var drawing = drawingContainer.Drawing;
                var version = drawingContainer.Version;
                var revision = drawingContainer.Revision;
                var customAnnotations = drawingContainer.CustomAnnotations;

                // Rows are written in order: drawing, then version, then revision. A failure
                // partway leaves the earlier rows written.
                if (drawing != null && version != null && revision != null)
                {
                    await DrawingRepository.Upsert(drawing, token);
                    await DrawingVersionRepository.Upsert(version, token);
                    await DrawingRevisionRepository.Upsert(revision, token);

                    // An empty markup set skips the merge, so existing local markups for the
                    // version are left as they were.
                    if (!customAnnotations.IsNullOrEmpty())
                    {
                        await CustomAnnotationRepository.MergeCustomAnnotationsByVersionId(version.Id, customAnnotations.ToList(), token);
                    }

                    return true; 
                }
            }
            catch (OperationCanceledException oce)
            {
                Logger?.Log($"[OPERATION CANCELLED] - {nameof(UpdateLocalDatabaseAsync)} - {oce.Message}");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[EXCEPTION : {ex.GetType()}] - {nameof(UpdateLocalDatabaseAsync)} - {ex.Message}");
            }
            return false;
        }

        /// <summary>
        /// Retrieves local custom annotations for a given drawing.
        /// </summary>
        /// <param name="projectItemIdentifier"></param>
        /// <param name="drawingVersionId"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<List<CustomAnnotation>> GetLocalVersionCustomAnnotationsAsync(ProjectItemIdentifier projectItemIdentifier, long drawingVersionId, CancellationToken token = default)
        {
            // The project identifier isn't consulted; markups are read purely by version id. The
            // result is null after cancellation or an error.
            List<CustomAnnotation> customAnnotations = null;
            try
            {
                token.ThrowIfCancellationRequested();
                customAnnotations = await CustomAnnotationRepository.GetCustomAnnotationsByVersionId(drawingVersionId, token);
            }
            catch (OperationCanceledException oce)
            {
                Logger?.Log($"[DrawingDataService][GetLocalVersionCustomAnnotationsAsync] - Operation Cancelled - {oce.Message}");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[DrawingDataService][GetLocalVersionCustomAnnotationsAsync] - Exception - {ex.Message}");
            }

            return customAnnotations;
        }

        /// <summary>
        /// Extracts the Guid from the xfdf iff the xfdf contains the linkEntity id. false/null if not
        /// </summary>
        /// <param name="xfdf"></param>
        /// <returns></returns>
        private Guid? ExtractAnnotationId(string xfdf)
        {
            // Starts as Guid.Empty, not null. Empty XFDF or XFDF with no linkEntity element
            // therefore returns an empty GUID.
            var guid = new Guid?(new Guid());

            if (!string.IsNullOrEmpty(xfdf))
            {
                var doc = new XmlDocument();
                // With no resolver, external resources referenced by the XFDF aren't fetched while
                // loading. Malformed XML still throws from LoadXml to the caller.
                doc.XmlResolver = null;
                doc.LoadXml(xfdf);

                XmlNodeList nodes = doc.GetElementsByTagName("linkEntity");

                foreach (XmlNode node in nodes)
                {
                    // Only the first linkEntity is read, using the name attribute of its first
                    // child node.
                    guid = new Guid(node.FirstChild.Attributes["name"].Value);

                    break;
                }
                doc = null;
            }
            return guid;
        }

        /// <summary>
        /// Extracts the related entity id along with the entity id of the custom annotation so that
        /// they can be inserted into the next version of XFDF. 
        /// The drawing version in concert with the markup id could be used to instantiate a new version and markup.
        /// Custom annotations may contain more or less than one other entity ids in their linkEntity
        /// This IS with the assumption that all incoming xfdf are of the same format (Received and/or Created offline by the app).
        /// </summary>
        /// <param name="customAnnotations"></param>
        /// <returns></returns>
        public ConcurrentDictionary<string, List<string>> ExtractCustomAnnotationNames(IEnumerable<CustomAnnotation> customAnnotations)
        {
            // Maps each markup's own id to the ids of its related entities, all taken from name
            // attributes in the XFDF.
            var otherRelationshipIds = new ConcurrentDictionary<string, List<string>>();

            if(!customAnnotations.IsNullOrEmpty())
            {
                //Identifying that the xfdf is linked to a particular xml namespace is important
                var xmlns = (XNamespace)"http://ns.adobe.com/xfdf/";

                foreach (var customAnnotation in customAnnotations.ToList())
                {
                    string xfdf = customAnnotation.XFDF;

                    //If the XFDF is empty we can't do anything with it.
                    if (string.IsNullOrWhiteSpace(xfdf)) continue;

                    //Parse the XML string
                    var document = XDocument.Parse(xfdf);

                    //Namespace-qualified
                    var res = document.Root.Descendants(xmlns + "linkEntity")
                        .FirstOrDefault();

                    // A markup with XFDF but no namespace-qualified linkEntity throws out of the
                    // method, not per item, so one bad markup stops the whole extraction.
                    if (res == null) { throw new NullReferenceException($"linkEntity is null for custom annotation with client id: {customAnnotation.ClientId}. Error in XFDF.");  }
                    var linkEntityValues = res.Elements();

                    // Only a linkEntity with exactly three child elements is used. Any other count
                    // is skipped silently.
                    if (!linkEntityValues.IsNullOrEmpty() && linkEntityValues.Count() == 3)
                    {
                        var id = res.Elements().FirstOrDefault();

                        if (id != null)
                        {
                            var relationships = res.Elements().Skip(1);
                            // For children named A, B and C, key "A" maps to ["B", "C"]. TryAdd
                            // keeps the first entry when two markups share a key.
                            otherRelationshipIds.TryAdd(id.Attribute("name").Value,
                                relationships.Select(x => x.Attribute("name").Value).ToList());
                        }
                    }
                }
            }
            return otherRelationshipIds;
        }


        /// <summary>
        /// Converts strings that are uppercase into an XElement object that converts it to null.
        /// Hopefully we can change that in the future by making local entities saved as JSON objects instead of XML
        /// to help prevent inconsistent entity updates in the case our XML library automatically does this.
        /// </summary>
        /// <param name="annotation"></param>
        /// <returns></returns>
        private string FixData(string annotation)
        {
            // Null or whitespace input becomes an empty string.
            if (string.IsNullOrWhiteSpace(annotation)) return string.Empty;
            
            // Replace is case-sensitive and matches anywhere in the text, so "fontsize" is turned
            // into "FontSize" even inside attribute values.
            annotation = annotation.Replace("textcolor", "TextColor");
            annotation = annotation.Replace("fontsize", "FontSize");
            annotation = annotation.Replace("textcolor", "TextColor");
            annotation = annotation.Replace("replytype", "replyType");
            return annotation;
        }

        /// <summary>
        /// Gets remote drawing revisions for a given drawing item
        /// </summary>
        /// <param name="drawingItem"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<IEnumerable<DrawingRevision>> GetRemoteDrawingRevisionsAsync(DrawingItem drawingItem, CancellationToken token = default)
        {
            // Returns null unless the server returned a non-empty revision list, in which case the
            // mapped list is returned even if the local merge failed.
            List<DrawingRevision> revisions = null;
            if (!ConnectionService.IsOnline() || drawingItem == null)
            {
                Logger?.Log($"[ERROR] - GetRemoteDrawingRevisionsAsync - " +
                    $"{(ConnectionService.IsOnline() ? "Drawing item is missing" : "Cannot fetch remote while offline")}");
                return revisions;
            }

            // Cancellation is checked once before the request; a cancellation during the request
            // is caught below and also yields null.
            if (token.IsCancellationRequested)
            {
                Logger?.Log($"[CANCELED] - GetRemoteDrawingRevisionsAsync - Did not complete");
                return null;
            }

            try
            {
                var projectIdentifier = new ProjectIdentifier(drawingItem);

                // An item that yields an empty project identifier can't form the endpoint, so the
                // method returns null without a request.
                if (projectIdentifier.Equals(ProjectIdentifier.Empty))
                {
                    return revisions;
                }

                // Builds the versioned URI for the revisions of this drawing within its project.
                var requestUri = new TeamUriBuilder()
                                        .ProjectEndpoint(projectIdentifier)
                                        .Drawings(drawingItem.Id)
                                        .Revisions()
                                        .BuildVersionedEndpoint();

                var response = await RestService.GetMobileResponse<List<DrawingRevisionDto>>(requestUri, token);

                if (response.HttpStatusCode.IsSuccessfulStatusCode())
                {
                    var results = response.Result;

                    if (results is null)
                    {
                        Logger?.Log("[ERROR] - [GetRemoteDrawingRevisionsAsync] - Success response but result was missing.");
                    }
                    else if (results.Any())
                    {
                        // The mapped list is both returned and merged into local storage for this
                        // drawing id.
                        var mappedRevisions = results.Select(x => DrawingRevision.MapFromDto(x)).ToList();
                        revisions = mappedRevisions;

                        Logger?.Log($"[MAP] - Revisions mapping {(revisions.IsNullOrEmpty() ? "failed" : "succeeded")}");

                        // The merge outcome is only logged. Its error state doesn't change what
                        // the method returns.
                        MergeResult<DrawingRevision> mergeResult = await DrawingRevisionRepository
                            .MergeAllForDrawing(drawingItem.Id, mappedRevisions, token);

                        Logger?.Log($"[MERGE : {(mergeResult.HasError ? "FAILED" : "SUCCESS")}] -  Drawing {drawingItem.Id} " +
                            $"- {mergeResult.MergeMessage}");
                    }
                    else
                    {
                        Logger?.Log($"[ERROR] - [GetRemoteDrawingRevisionsAsync] - No revisions with active state were found.");
                    }
                }
                else if (response.HttpStatusCode == HttpStatusCode.NotFound)
                {
                    // NotFound starts a background pull of drawing items for this item, so local
                    // drawings can be brought back in line with the server.
                    Logger?.Log($"[ERROR] - [GetRemoteDrawingRevisionsAsync] - Status: {Enum.GetName(typeof(HttpStatusCode), response.HttpStatusCode)} -" +
                        $"\r\n                                Drawing may be missing, re-syncing.");
                    
                    // May be missing a related drawing on the mobile application so Start a sync to mark drawings for deletion and resync.
                    SyncManager.StartBackgroundPull<DrawingItem>(true, new ProjectItemIdentifier(drawingItem));
                }
                else if (response.HttpStatusCode == HttpStatusCode.Forbidden)
                {
                    Logger?.Log($"[ERROR] [GetRemoteDrawingRevisionsAsync] - Status: {Enum.GetName(typeof(HttpStatusCode), response.HttpStatusCode)} - " +
                                    $"\r\n                                    {(response.HasError ? response.ErrorMessage : "Unknown Error")}");
                }
                else
                {
                    Logger?.Log($"[ERROR] [GetRemoteDrawingRevisionsAsync] - Status: {Enum.GetName(typeof(HttpStatusCode), response.HttpStatusCode)} - " +
                                    $"\r\n                                    {(response.HasError ? response.ErrorMessage : "Unknown Error")}");
                }
            }
            catch (OperationCanceledException oce)
            {
                Logger?.Log($"[Operation Cancelled] - Error downloading revisions of drawing {drawingItem.Id} - {oce.Message}");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[{ex.GetType()}] - Error downloading revisions of drawing {drawingItem.Id} - {ex.Message}");
            }
            // drawingItem is known to be non-null here, since the guard at the top returns early
            // for null.
            return revisions;
        }

        /// <summary>
        /// Gets all local relationships for provided markup ids
        /// </summary>
        /// <param name="projectIdentifier"></param>
        /// <param name="markupIds"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<List<Relationship>> GetLocalRelationships(ProjectIdentifier projectIdentifier, List<long> markupIds, CancellationToken token = default)
        {
            // The project identifier isn't used; relationships are looked up by markup id and the
            // DrawingMarkup entity type.
            var relationships = new List<Relationship>();

            foreach (var markupId in markupIds)
            {
                // Each markup has its own try, so one failure is logged and the loop moves on.
                // Cancellation is caught here too, and is logged once per remaining markup without
                // ending the loop.
                try
                {
                    token.ThrowIfCancellationRequested();

                    var markupRelationships = await RelationshipRepository.GetAllRelationshipsByEntityIdAndEntityType(markupId, EntityType.DrawingMarkup, token);
                    // Only the first stored relationship per markup is kept; markups with none add
                    // nothing.
                    var relationship = markupRelationships.FirstOrDefault();
                    if (relationship != null)
                    {
                        relationships.Add(relationship);
                    }
                }
                catch(Exception ex)
                {
                    Logger?.Log($"[DrawingDataService][GetLocalVersionCustomAnnotationsAsync] - Exception - {ex.Message}");
                }
            }

            return relationships;
        }

        /// <summary>
        /// Gets all remote relationships for a given markup id.
        /// </summary>
        /// <param name="projectIdentifier"></param>
        /// <param name="markupId"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<(bool success, Relationship relationship)> GetRemoteRelationship(ProjectIdentifier projectIdentifier, long markupId, CancellationToken token = default)
        {
            // Offline, cancelled and empty-project cases return (false, null). Every other path,
            // including errors, ends with (true, null).
            if (!ConnectionService.IsOnline())
            {
                Logger?.Log($"[ERROR] - GetRemoteRelationship - Cannot fetch remote while offline");
                return (false, null);
            }

            if (token.IsCancellationRequested)
            {
                Logger?.Log($"[CANCELED] - GetRemoteRelationship - Did not complete");
                return (false, null);
            }

            try
            {
                if (projectIdentifier.Equals(ProjectIdentifier.Empty))
                {
                    return (false, null);
                }

                var requestUri = new TeamUriBuilder()
                                    .ProjectEndpoint(projectIdentifier)
                                    .Markups(markupId)
                                    .Relationships()
                                    .BuildVersionedEndpoint();

                // Requests the relationships of one markup within the project's versioned API.
                var response = await RestService.GetMobileResponse<List<RelationshipDto>>(requestUri, token).ConfigureAwait(false);
                if (response.HttpStatusCode.IsSuccessfulStatusCode())
                {
                    var results = response.Result;
                    if (results is null)
                    {
                        Logger?.Log($"[ERROR] - [GetRemoteRelationship] - Success response but result was missing.");
                    }
                    else if(results.FirstOrDefault() != null)
                    {
                        // Only the first relationship is mapped and upserted locally. The method
                        // does not return it; callers must read it back from the relationship
                        // repository.
                        var relationshipDto = results.First();
                        var mappedRelationship = TeamMapper.Instance.Map<Relationship>(relationshipDto);

                        await RelationshipRepository.Upsert(mappedRelationship, token).ConfigureAwait(false); 
                    }
                }
                else
                {
                    Logger?.Log($"[ERROR] [GetRemoteRelationship] - Status: {Enum.GetName(typeof(HttpStatusCode), response.HttpStatusCode)} - " +
                                    $"\r\n                                    {(response.HasError ? response.ErrorMessage : "Unknown Error")}");
                }
            }
            catch (OperationCanceledException oce)
            {
                Logger?.Log($"[Operation Cancelled] - Error downloading relationship of markup {markupId} - {oce.Message}");
            }
            catch (Exception ex)
            {
                Logger?.Log($"[{ex.GetType()}] -  Error downloading relationship of markup {markupId} - {ex.Message}");
            }

            // Reaching here means a request was attempted; the relationship slot is null on every
            // path.
            return (true, null);

        }

        /// <summary>
        /// Gets all remote relationships for a given markup Ids.
        /// </summary>
        /// <param name="projectItemIdentifier"></param>
        /// <param name="markupIds"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task GetRemoteRelationships(ProjectItemIdentifier projectItemIdentifier, List<long> markupIds, CancellationToken token = default)
        {
            // Markups are fetched one after another, and each result is ignored, so failures for
            // one id don't stop the rest.
            foreach (var markupId in markupIds)
            {
                await GetRemoteRelationship(projectItemIdentifier.ProjectIdentifier, markupId, token).ConfigureAwait(false);
            }
        }

        #endregion
    }
}
