/*
 * Pushes locally created or annotated document versions to the server during sync and records each
 * outcome in the local repositories. PushRecordCollection receives the records chosen by
 * GetRecordsPendingPush and routes each one. A version without a server Id goes through
 * PushDocumentVersion, ProcessPushResult, UploadBlobThenFinalize and ProcessStatusResponse: create
 * the version, upload its cached file, mark it active, then store the server copy. Annotations go
 * through PushAnnotations and UpdateDocumentCurrentVersion. Each handled failure flags the version
 * failed-to-send and publishes an error post-state event, which GetCurrentlyPushingAndErrored and
 * UI listeners can then report.
 */
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.DocControlModule.Events;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Mobile.DocControlModule.Sync.Interfaces;
using Field.Models;
using Field.Models.Interfaces;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using DralaRix.Telemetry;

namespace Field.Mobile.DocControlModule.Sync.Processors
{
    /// <summary>
    /// The overrides supply the pending records, how a batch is sent, and the list of pushing or
    /// errored items. The Unity-injected properties below are set by property injection after
    /// construction, so none of them is available inside a constructor.
    /// </summary>
    public class DocumentVersionSyncProcessor : GuardedSyncPusher<DocumentVersion>, IDocumentVersionSyncProcessor
    {
        /// <summary>
        /// Reads and writes local version rows, including the failed-to-send flag that every
        /// handled failure path sets.
        /// </summary>
        [Dependency]
        public IDocumentVersionRepository DocumentVersionRepository { get; set; }

        [Dependency]
        public IDocumentRepository DocumentRepository { get; set; }

        [Dependency]
        public IFolderContentItemRepository FolderContentItemRepository { get; set; }

        /// <summary>
        /// Supplies the local path of the cached original file that is uploaded when a new version
        /// is created.
        /// </summary>
        [Dependency]
        public IDocumentCacheService DocumentCacheService { get; set; }

        /// <summary>
        /// Uploads that cached file to the shared access signature URI returned by the version
        /// POST.
        /// </summary>
        [Dependency]
        public IBlobClient BlobClient { get; set; }

        /// <summary>
        /// Evaluates to "DOCUMENTVERSION".
        /// </summary>
        protected override string MessageTag => nameof(DocumentVersion).ToUpper();

        /// <summary>
        /// Sends each dirty version in list order, one at a time, and folds every per-record result
        /// into one batch result.
        /// </summary>
        protected override async Task<PushResult> PushRecordCollection(List<DocumentVersion> dirtyRecords, CancellationToken token)
        {
            // Starts as a success so that an empty batch reports success; each record's result is
            // then merged in through CollectResults.
            var finalResult = this.CreatePushResult(PushResultType.Success, "Push complete");

            foreach (var version in dirtyRecords)
            {
                PushResult result;
                // Id 0 means the server has not created this version yet, so it must be created
                // first, because the annotation endpoint is built from the server Id.
                if (version.Id == 0)
                {
                    result = await this.PushDocumentVersion(version, token);

                    if (result.IsSucceeded() && !string.IsNullOrEmpty(version.Annotations))
                    {
                        // Re-read by ClientId because a successful create stores the server copy
                        // through UpdateFromServer, while this in-memory object still has Id 0;
                        // posting it would build documents/{DocumentId}/Markup/0/Revise.
                        var updatedVersion = await this.DocumentVersionRepository.ReadByClientId(version.ClientId, token);
                        result = await this.PushAnnotations(updatedVersion, token);
                    }
                }
                else
                {
                    // A version that already has a server Id only needs its annotations sent.
                    result = await this.PushAnnotations(version, token);
                }

                finalResult = finalResult.CollectResults(result);
            }

            return finalResult;
        }

        // ReSharper disable once AsyncConverter.AsyncMethodNamingHighlighting
        // ReSharper disable once MethodTooLong
        private async Task<PushResult> PushAnnotations(DocumentVersion version, CancellationToken token)
        {
            // With DocumentId 42 and Id 7 this gives documents/42/Markup/7/Revise, resolved
            // against the version's enterprise, business unit and project.
            var endpoint = $"documents/{version.DocumentId}/Markup/{version.Id}/Revise";
            var projectIdentifier = new ProjectIdentifier(version.EnterpriseId, version.BusinessUnitId, version.ProjectId);
            var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, endpoint);

            try
            {
                using (this.Logger.LogTimer($"[{nameof(this.PushDocumentVersion)} : Upload] - [API Push : {version.FileName}]"))
                {
                    var response = await this.RestService.Post<DocumentVersionDto, MobileResponse<ExpandedDocumentVersionDto>>(requestUri, Field.Models.DocumentVersion.MapToDto(version), token);
                    // An error response flags the version failed and notifies both the
                    // document-version and the annotation listeners, so either view can show the
                    // error.
                    if (response.HasError)
                    {
                        await this.DocumentVersionRepository.UpdateFailedToSend(version.ClientId, token);
                        this.PublishPostDocumentVersionEvent(true, version.ClientId);
                        Telemetry.TrackEvent(nameof(DocControlModule), nameof(DocumentVersionSyncProcessor), "PushError");
                        this.EventAggregator.GetEvent<PostAnnotationEvent>().Publish(new ProjectItemPostStateChanged(stillPosting:false, hasError:true, projectItemIdentifier:new ProjectItemIdentifier(version.DocumentId, version.ClientId, WorkItemEntityType.DocumentVersion, projectIdentifier)));
                        return this.CreatePushResult(PushResultType.Failed, response.ErrorMessage);
                    }


                    // The server answers with a new version rather than changing the posted one,
                    // so the local version, document and folder entry are re-pointed at the
                    // response.
                    await this.UpdateDocumentCurrentVersion(response.Result, version, projectIdentifier, token).ConfigureAwait(false);
                    return this.CreatePushResult(PushResultType.Success, "Annotation Push Success");
                }
            }
            catch (ServerErrorException e)
            {
                // A thrown ServerErrorException flags the version failed and publishes only the
                // annotation event; exceptions of other types are not caught here and propagate to
                // the caller.
                using (this.Logger.LogTimer($"[PushDocumentVersion : {nameof(this.DocumentVersionRepository.UpdateFailedToSend)}] - [Failed Push : {version.FileName}]"))
                {
                    await this.DocumentVersionRepository.UpdateFailedToSend(version.ClientId, token);
                }

                this.EventAggregator.GetEvent<PostAnnotationEvent>().Publish(new ProjectItemPostStateChanged(stillPosting: false, hasError: true, projectItemIdentifier: new ProjectItemIdentifier(version.DocumentId, version.ClientId, WorkItemEntityType.DocumentVersion, projectIdentifier)));

                return this.CreatePushResult(PushResultType.Failed, $"Internal server error: {e.InternalServerErrorMessage}");
            }
        }

        /// <summary>
        /// WHEN YOU UPDATE A DOCUMENT VERSION THE SERVER CREATES A NEW VERSION.
        /// </summary>
        private async Task UpdateDocumentCurrentVersion(DocumentVersionDto versionDto, DocumentVersion localVersion, ProjectIdentifier projectIdentifier, CancellationToken token)
        {
            // The response DTO is the server's new version, which replaces the local row.
            var responseVersion = Field.Models.DocumentVersion.MapFromDto(versionDto);
            // Keeps the local ClientId on the server's new version, so UI items and events keyed
            // by ClientId keep tracking the same item.
            responseVersion.ClientId = localVersion.ClientId;

            /* clean up stale data */
            /* replacing the version directly in the document table gets out of sync with version history and the old document in TOC */
            await this.DocumentVersionRepository.Delete(localVersion, token).ConfigureAwait(false);
            // Written only after the old row is deleted, so the local history holds the server's
            // version in place of the local one rather than both.
            await this.DocumentVersionRepository.Upsert(responseVersion, token).ConfigureAwait(false);

            // Both lookups use the response's ParentId, not the local DocumentId. Either record
            // may be missing locally, and a missing one is simply skipped.
            var document = await this.DocumentRepository.GetDocumentById(versionDto.ParentId, token).ConfigureAwait(false);
            var folderContentItem = await this.FolderContentItemRepository.GetContentByDocumentId(versionDto.ParentId, token).ConfigureAwait(false);

            if (document != null)
            {
                // Each current-version pointer takes both the server Id and the carried-over
                // ClientId.
                document.CurrentVersionId = responseVersion.Id;
                document.CurrentVersionClientId = responseVersion.ClientId;

                await this.DocumentRepository.Upsert(document, token).ConfigureAwait(false);
            }
            if (folderContentItem != null)
            {
                folderContentItem.CurrentVersionId = responseVersion.Id;
                folderContentItem.CurrentVersionClientId = responseVersion.ClientId;

                await this.FolderContentItemRepository.Upsert(folderContentItem, token).ConfigureAwait(false);
            }
            // Success is announced with the new version's ids, which listeners match by the
            // unchanged ClientId.
            this.EventAggregator.GetEvent<PostAnnotationEvent>().Publish(new ProjectItemPostStateChanged(stillPosting: false, hasError: false, projectItemIdentifier: new ProjectItemIdentifier(responseVersion.DocumentId, responseVersion.ClientId, WorkItemEntityType.DocumentVersion, projectIdentifier)));
        }

        // ReSharper disable once AsyncConverter.AsyncMethodNamingHighlighting
        private async Task<PushResult> PushDocumentVersion(DocumentVersion version, CancellationToken token)
        {
            /* get parent document for project */
            var parentDocument = await this.DocumentRepository.Read(version.DocumentId, token);
            // The endpoint is built from the parent document read from the repository, which is
            // why GetRecordsPendingPush only passes versions whose DocumentId is non-zero.
            var documentIdentifier = new ProjectItemIdentifier(parentDocument);
            var requestUri = RequestUriBuilder.BuildEndpoint(documentIdentifier, "versions");
            var versionDto = Field.Models.DocumentVersion.MapToDto(version);

            try
            {
                using (this.Logger.LogTimer($"[{nameof(this.PushDocumentVersion)} : Upload] - [API Push : {version.FileName}]"))
                {
                    var response = await this.RestService.Post<DocumentVersionDto, MobileResponse<ExpandedDocumentVersionDto>>(requestUri, versionDto, token);
                    // ProcessPushResult, together with the blob upload and activation it triggers,
                    // is awaited inside this try, so a ServerErrorException from any of those
                    // steps lands in the catch below.
                    return await this.ProcessPushResult(response, parentDocument, version, token);
                }
            }
            catch (ServerErrorException e)
            {
                using (this.Logger.LogTimer($"[{nameof(this.PushDocumentVersion)} : {nameof(this.DocumentVersionRepository.UpdateFailedToSend)}] - [Failed Push : {version.FileName}]"))
                {
                    // Flags the version failed and publishes a document-version error; unlike
                    // PushAnnotations, this path sends no annotation event.
                    await this.DocumentVersionRepository.UpdateFailedToSend(versionDto.ClientId, token);
                }

                this.PublishPostDocumentVersionEvent(true, versionDto.ClientId);
                return this.CreatePushResult(PushResultType.Failed, $"Internal server error: {e.InternalServerErrorMessage}");
            }
        }

        /// <summary>
        /// Tells PostDocumentVersionEvent subscribers that posting for this ClientId has ended
        /// (stillPosting is false), with hasError saying whether it failed.
        /// </summary>
        private void PublishPostDocumentVersionEvent(bool hasError, Guid clientId)
        {
            this.EventAggregator.GetEvent<PostDocumentVersionEvent>().Publish(new ClientIdPostStateChanged(stillPosting: false, hasError, clientId: clientId));
        }

        /// <summary>
        /// Continues a version create after its POST: it fails fast on an error response, otherwise
        /// it finds the cached original file and hands it to the upload step.
        /// </summary>
        private async Task<PushResult> ProcessPushResult(
            MobileResponse<ExpandedDocumentVersionDto> response,
            Document parentDocument,
            DocumentVersion version,
            CancellationToken token)
        {
            /* if there were server errors, return a push failed result */
            if (response.HasError)
            {
                // On an error response nothing is uploaded; the record stays local, flagged
                // failed, and is shown by GetCurrentlyPushingAndErrored.
                await this.DocumentVersionRepository.UpdateFailedToSend(version.ClientId, token);
                this.PublishPostDocumentVersionEvent(true, version.ClientId);
                Telemetry.TrackEvent(nameof(DocControlModule), nameof(DocumentVersionSyncProcessor), "PushError");
                return this.CreatePushResult(PushResultType.Failed, response.ErrorMessage);
            }

            /* otherwise, start processing the version blob by getting the project id, */
            var projectIdentifier = new ProjectIdentifier(parentDocument);

            /* get the local path to the original file, */
            var filePathResult = await this.DocumentCacheService.GetFilePathResultAsync(projectIdentifier, parentDocument!.Id, parentDocument.Name, 0, version.ClientId);

            /* and either upload the blob or update the version to show it was not sent */
            return await filePathResult.Then(
                path => this.UploadBlobThenFinalize(path, response.Result, projectIdentifier, version, token),
                async error =>
                {
                    // The cache service returned an error instead of a path, so no file is
                    // uploaded here. The local record is flagged failed, and the result carries
                    // the cache service's error text.
                    using (this.Logger.LogTimer($"[{nameof(this.ProcessPushResult)} : {nameof(this.DocumentVersionRepository.UpdateFailedToSend)}] - [DB : {version.FileName}]"))
                    {
                        await this.DocumentVersionRepository.UpdateFailedToSend(version.ClientId, token);
                    }

                    this.PublishPostDocumentVersionEvent(true, version.ClientId);
                    return this.CreatePushResult(PushResultType.Failed, error);
                });
        }

        // ReSharper disable once AsyncConverter.AsyncMethodNamingHighlighting
        // ReSharper disable once MethodTooLong
        private async Task<PushResult> UploadBlobThenFinalize(
            string localBlobPath,
            ExpandedDocumentVersionDto postResult,
            ProjectIdentifier projectIdentifier,
            DocumentVersion originalVersion,
            CancellationToken token)
        {
            /* once you get the blob path and shared access signature, send it up to azure */
            var sharedAccessSignatureUri = postResult.Blob.SAS;
            // Uploads the cached local file straight to blob storage at the SAS URI from the POST
            // response. An exception here is not caught in this method and ends the create before
            // activation.
            await this.BlobClient.UploadFromFile(localBlobPath, sharedAccessSignatureUri);

            /* then set the version status to active */
            postResult.Status = VersionStatus.Active.ToString();

            // Targets the server-assigned postResult.Id under the project's document versions,
            // with the set-active action.
            var statusRequestUri = new TeamUriBuilder()
                                   .ProjectEndpoint(projectIdentifier)
                                   .DocumentVersions(postResult.Id)
                                   .SetActive()
                                   .BuildVersionedEndpoint();

            using (this.Logger.LogTimer($"[{nameof(this.UploadBlobThenFinalize)} : Upload] - [API Push : {originalVersion.FileName}]"))
            {
                // The activation call sends no body; the URI alone identifies the version to
                // activate.
                var statusResponse = await this.RestService.Post<DocumentVersionDto, MobileResponse<DocumentVersionDto>>(statusRequestUri, null, token);

                return await this.ProcessStatusResponse(originalVersion, statusResponse, token);
            }
        }

        /// <summary>
        /// Produces the final result of creating a version. On success the stored record is
        /// replaced with the server's copy, which gives it the server Id that a following
        /// annotation push relies on.
        /// </summary>
        private async Task<PushResult> ProcessStatusResponse(DocumentVersion originalVersion, MobileResponse<DocumentVersionDto> statusResponse, CancellationToken token)
        {
            PushResult result;
            if (statusResponse.HasError)
            {
                await this.DocumentVersionRepository.UpdateFailedToSend(originalVersion.ClientId, token);
                this.PublishPostDocumentVersionEvent(true, originalVersion.ClientId);
                // The error message keeps the server's text behind a fixed prefix, so the failing
                // step stays visible in the result.
                result = this.CreatePushResult(PushResultType.Failed, "Failed to update version status to active: " + statusResponse.ErrorMessage);
            }
            else
            {
                var responseVersion = Field.Models.DocumentVersion.MapFromDto(statusResponse.Result);
                // These two values come from the local record rather than the server response, so
                // the updated row keeps its links to its local document and file.
                responseVersion.DocumentClientId = originalVersion.DocumentClientId;
                responseVersion.VersionFileId = originalVersion.VersionFileId;
                using (this.Logger.LogTimer($"[{nameof(this.ProcessStatusResponse)} : {nameof(this.DocumentVersionRepository.UpdateFromServer)}] - [DB : {responseVersion.FileName}]"))
                {
                    await this.DocumentVersionRepository.UpdateFromServer(responseVersion, token);
                }

                // Published with the response's ClientId, so listeners clear the posting state of
                // the matching item.
                this.PublishPostDocumentVersionEvent(false, responseVersion.ClientId);
                result = this.CreatePushResult(PushResultType.Success, "Push complete");
            }

            return result;
        }

        /// <summary>
        /// Selects the versions this pusher will send on this pass.
        /// </summary>
        protected override async Task<List<DocumentVersion>> GetRecordsPendingPush(CancellationToken token)
        {
            var unsentVersions = await this.DocumentVersionRepository.GetAllUnsent(token);

            // A null result from the repository is treated as nothing to push.
            if (unsentVersions == null)
                return new List<DocumentVersion>();

            // Versions whose parent document has no server Id (DocumentId 0) are held back because
            // PushDocumentVersion builds its endpoint from that parent. They stay unsent and are
            // checked again on every call.
            var versionsReadyToSend = unsentVersions.Where(d => d.DocumentId != 0);
            return versionsReadyToSend.ToList();
        }

        /// <summary>
        /// Lists unsent versions first, then failed ones, for sync status display. Unlike
        /// GetRecordsPendingPush, it keeps unsent versions whose DocumentId is 0.
        /// </summary>
        public override async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingDocuments = await this.DocumentVersionRepository.GetAllUnsent(token).ConfigureAwait(false);
            var erroredDocuments = await this.DocumentVersionRepository.GetAllFailedToSend(token).ConfigureAwait(false);
            var syncingDocuments = pendingDocuments.Select(this.CreateSyncingEntityFromDocumentVersion).ToList();
            syncingDocuments.AddRange(erroredDocuments.Select(this.CreateSyncingEntityFromDocumentVersion));
            return syncingDocuments;
        }

        /// <summary>
        /// Maps a version to a sync status entry that carries its Id, its FileName as label, and
        /// its parent's DocumentId and DocumentClientId.
        /// </summary>
        private SyncingEntity CreateSyncingEntityFromDocumentVersion(DocumentVersion version) => new SyncingEntity(
                            version,
                            version.Id,
                            version.FileName,
                            SyncableEntityType.DocumentVersion,
                            version.DocumentId,
                            version.DocumentClientId,
                            WorkItemEntityType.DocumentVersion);
    }
}
