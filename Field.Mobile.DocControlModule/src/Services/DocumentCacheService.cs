/*
 * Builds DocumentCacheDocument entries from document data and hands them to the file cache
 * service, either to resolve a local path or to store supplied data. GetFilePathResultAsync
 * assembles a Document from the project and ids and loads its current version record, so the entry
 * can carry that version's file id, then asks the cache for the path. Add wraps a given Document
 * and stream in the same way. Both paths share BuildCacheFile and pass the same dependencies into
 * each entry.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using static Field.Mobile.Common.Services.FileCacheService;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Models;
using Prism.Events;

namespace Field.Mobile.DocControlModule.Services
{
    public class DocumentCacheService : IDocumentCacheService
    {
        private readonly IFileCacheService _fileCacheService;
        private readonly IDocumentVersionRepository _versionRepository;
        private readonly IRestService _restService;
        private readonly ISyncManager _syncManager;
        private readonly IEventAggregator _eventAggregator;

        public DocumentCacheService(IFileCacheService fileCacheService,
                                    IDocumentVersionRepository versionRepository,
                                    IRestService restService,
                                    ISyncManager syncManager,
                                    IEventAggregator eventAggragator)
        {
            _fileCacheService = fileCacheService;
            _versionRepository = versionRepository;
            _restService = restService;
            _syncManager = syncManager;
            _eventAggregator = eventAggragator;
        }

        public async Task<PathResult> GetFilePathResultAsync(ProjectIdentifier project, long documentId, string documentName, long documentVersionId, Guid documentClientVersionId)
        {
            var coreDocument = new Document
            {
                Id = documentId,
                EnterpriseId = (long)project.EnterpriseId,
                BusinessUnitId = project.BusinessUnitId,
                ProjectId = (long)project.ProjectId,
                Name = documentName,
                CurrentVersionId = documentVersionId,
                CurrentVersionClientId = documentClientVersionId
            };
            // Loading the version matters for BuildCacheFile: without it the file id is
            // Guid.Empty, which FetchDocumentDataAsync replaces with a new Guid.
            var version = await ReadCurrentVersion(coreDocument);
            coreDocument.CurrentVersion = version;

            var cacheFile = BuildCacheFile(coreDocument);

            var path = await _fileCacheService.GetFilePathResultAsync(cacheFile);

            return path;
        }

        public async Task<DocumentVersion> ReadCurrentVersion(Document coreDocument)
        {
            DocumentVersion version;
            // A version id of 0 means no server id exists yet, so the client id is used for the
            // lookup instead.
            if (coreDocument.CurrentVersionId == 0)
            {
                version = await _versionRepository.ReadByClientId(coreDocument.CurrentVersionClientId);
            }
            else
            {
                version = await _versionRepository.Read(coreDocument.CurrentVersionId);
            }

            return version;
        }

        private DocumentCacheDocument BuildCacheFile(Document document)
        {
            // A null CurrentVersion gives Guid.Empty as the file id.
            var fileId = document.CurrentVersion?.VersionFileId ?? Guid.Empty;
            var docCache = new DocumentCacheDocument(_versionRepository, _restService, _syncManager, _eventAggregator)
            {
                CoreDocument = document,
                Extension = Common.Helpers.FileHelper.GetFileExtension(document.Name),
                FileId = fileId
            };
            return docCache;
        }
        
        public async Task Add(Document document, Stream documentData)
        {
            // Uses the document's CurrentVersion as supplied and does no repository read, unlike
            // GetFilePathResultAsync.
            var cacheFile = BuildCacheFile(document);
            await _fileCacheService.Add(cacheFile, documentData);
        }
    }
}
