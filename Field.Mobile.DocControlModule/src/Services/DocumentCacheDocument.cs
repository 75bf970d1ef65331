/*
 * Represents one cached document version as a CacheFile and links a Document's current version to
 * the local cache through a version repository, a REST service and the sync manager.
 * OnDocumentAdded saves the current version record. UpdateDocumentMetadata asks the server for the
 * document and publishes a sync failure on unauthorized, forbidden or not-found responses.
 * Otherwise it builds a replacement entry, whose file id is reused from a stored version with the
 * same blob or newly generated. DocumentsToDeleteAfterUpdating returns stored versions other than
 * the current one as entries to remove, and FetchDocumentDataAsync downloads the current version's
 * blob.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.DocumentCache;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Field.Models.Interfaces;
using Prism.Events;
using Common.Events;

namespace Field.Mobile.DocControlModule.Services
{
    public class DocumentCacheDocument : CacheFile
    {
        private readonly IDocumentVersionRepository _documentVersionRepository;
        private readonly ISyncManager _syncManager;
        private readonly IRestService _restService;

        public IEventAggregator _eventAggregator;

        /// <summary>
        /// Every override reads this property, so it must be set before any of them is called. Its
        /// CurrentVersion supplies the ids and file id used in repository calls and requests.
        /// </summary>
        public Document CoreDocument { get; set; }

        public DocumentCacheDocument(IDocumentVersionRepository documentVersionRepository,
                                     IRestService restService,
                                     ISyncManager syncManager,
                                     IEventAggregator eventAggregator)
        {
            _documentVersionRepository = documentVersionRepository;
            _restService = restService;
            _syncManager = syncManager;
            _eventAggregator = eventAggregator;
        }

        public override async Task<IEnumerable<CacheFile>> DocumentsToDeleteAfterUpdating()
        {
            // Reads every stored version of this document. A null or empty result leads to an
            // empty list rather than an error.
            var existingVersions = await _documentVersionRepository.ReadAllForDocument(CoreDocument.Id, default);
            
            if (existingVersions.IsNullOrEmpty())
            {
                return new List<CacheFile>();
            }
            
            // Each non-current version becomes a minimal entry with only FileId, Extension and a
            // Document whose CurrentVersion is that version. A null FileName gives the extension
            // of an empty string. For example, with stored versions 5, 6 and 7 and current version
            // 7, entries for 5 and 6 are returned.
            var toDelete = existingVersions
                .Where(IsNotCurrentVersion(CoreDocument.CurrentVersion))
                .Select(dv => new DocumentCacheDocument(_documentVersionRepository, _restService, _syncManager, _eventAggregator)
                {
                    FileId = dv.VersionFileId,
                    Extension = FileHelper.GetFileExtension(dv.FileName ?? string.Empty),
                    CoreDocument = new Document{ CurrentVersion = dv },
                });
            
            // Materialises the query so the repository result is enumerated once.
            var filesToDelete = toDelete.ToList();
            
            return filesToDelete;
        }

        private Func<DocumentVersion, bool> IsNotCurrentVersion(DocumentVersion currentVersion)
        {
            // Versions are compared by Id only. A null current version makes every stored version
            // a candidate for deletion.
            return dv => currentVersion == null || !(dv.Id == currentVersion.Id);
        }

        public override async Task OnDocumentAdded()
        {
            var coreDocumentCurrentVersion = CoreDocument.CurrentVersion;
            // An Id of 0 means the version has no server id yet, so it is upserted by its client
            // id; otherwise it is upserted by Id.
            if (coreDocumentCurrentVersion.Id == 0)
            {
                await _documentVersionRepository.UpsertByClientId(coreDocumentCurrentVersion, default);
            }
            else
            {
                await _documentVersionRepository.Upsert(coreDocumentCurrentVersion);
            }
        }

        public override async Task<CacheFile> UpdateDocumentMetadata()
        {
            var coreDocument = CoreDocument;
            // A current version without a server id has nothing to refresh, so the entry is
            // returned as it is, without a request.
            var hasNoVersionId = coreDocument.CurrentVersionId == 0;
            if (hasNoVersionId)
            {
                return this;
            }

            // Created before the request so that either failure case below only has to set its key
            // and publish it.
            var errorResult = new SyncIdentifier<ProjectItemIdentifier>{ Result = new ProjectItemIdentifier(coreDocument)};
            
            var updatedDto = await RestGetDocumentAndVersion(coreDocument);
            // Unauthorized, Forbidden and NotFound publish a sync failure and return the entry
            // unchanged, as these responses carry no Result to map. Other status codes publish
            // nothing.
            switch (updatedDto.HttpStatusCode)
            {
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.Forbidden:
                    errorResult.Key = FailedSyncKey.UnAuthorized;
                    _eventAggregator.GetEvent<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>>().Publish(errorResult);
                    return this;
                case HttpStatusCode.NotFound:
                    errorResult.Key = FailedSyncKey.NotFound;
                    _eventAggregator.GetEvent<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>>().Publish(errorResult);
                    return this;
            }

            // Reached for every status code the switch does not handle, and maps the response
            // Result.
            var updatedCoreDocument = Document.MapFromDto(updatedDto.Result);
            // Runs before the version comparison because it sets VersionFileId on
            // updatedCoreDocument.CurrentVersion, so the upsert below stores the file id as well.
            var updatedDocumentMetadata = await BuildUpdatedDocumentMetadata(updatedCoreDocument, coreDocument);

            // Only when the server reports a different current version is the new version saved
            // and a background pull started for the document's parent. With the same version, only
            // the fresh entry is returned.
            if (updatedCoreDocument.CurrentVersionId != coreDocument.CurrentVersionId)
            {
                await _documentVersionRepository.Upsert(updatedCoreDocument.CurrentVersion);

                var projectIdentifier = new ProjectItemIdentifier(updatedCoreDocument, updatedCoreDocument.ParentId);
                _syncManager.StartBackgroundPull<FolderContentItem, ProjectItemIdentifier>(projectIdentifier,
                    true, true, false);
            }

            return updatedDocumentMetadata;
        }

        public async Task<DocumentCacheDocument> BuildUpdatedDocumentMetadata(Document newCoreDocument, Document oldCoreDocument)
        {
            // If a stored version has the same blob, its VersionFileId is reused, so entries for
            // the same blob share one file id. Otherwise a new Guid is used.
            var maybeExistingVersionRecord = await _documentVersionRepository.FindByBlobId(newCoreDocument.CurrentVersion.BlobId, default);

            var fileId = maybeExistingVersionRecord?.VersionFileId ?? Guid.NewGuid();

            newCoreDocument.CurrentVersion.VersionFileId = fileId;

            var updatedDocument = new DocumentCacheDocument(_documentVersionRepository, _restService, _syncManager, _eventAggregator)
            {
                FileId = fileId,
                CoreDocument = newCoreDocument,
                Extension = FileHelper.GetFileExtension(newCoreDocument.Name),
            };
            
            return updatedDocument;
        }
        
        private async Task<MobileResponse<ExpandedDocumentDto>> RestGetDocumentAndVersion(Document coreDocument)
        {
            // The endpoint is relative to the project built from the document's own enterprise,
            // business unit and project ids.
            var documentUriSegment = $"documents/{coreDocument.Id}";
            var projectIdentifier = new ProjectIdentifier(coreDocument);
            var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, documentUriSegment);
            var response = await _restService.GetMobileResponse<ExpandedDocumentDto>(requestUri, default);
            return response;
        }

        public override async Task<Stream> FetchDocumentDataAsync()
        {
            // An entry without a file id gets a new Guid. The Guid is also written into the
            // current version, so a later save of that version records the same id.
            if (FileId == Guid.Empty)
            {
                FileId = Guid.NewGuid();
                CoreDocument.CurrentVersion.VersionFileId = FileId;
            }

            var coreDocument = CoreDocument;
            
            var versionUriSegment = $"documents/{coreDocument.Id}/versions/{coreDocument.CurrentVersion.Id}";
            var requestUri = RequestUriBuilder.BuildEndpoint(new ProjectIdentifier(coreDocument), versionUriSegment);
            // Two requests are made: version metadata first, for the blob and its Size, then the
            // blob download as a stream.
            var versionResponse = await _restService.GetMobileResponse<ExpandedDocumentVersionDto>(requestUri, default);
            Size = versionResponse.Result.Blob.Size;
            
            var fileStream = await _restService.GetFile(versionResponse.Result.Blob);

            return fileStream;
        }
    }
}
