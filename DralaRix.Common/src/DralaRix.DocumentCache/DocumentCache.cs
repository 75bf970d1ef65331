using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DralaRix.Storage;

namespace DralaRix.DocumentCache
{
    /// <summary>
    /// Keeps downloaded documents as files in a folder of the app's data folder
    /// (DocumentCache/<see cref="DocumentCacheOptions.Name"/>), one file per
    /// <see cref="Document.FileId"/>. A document asked for is fetched through the delegate when
    /// its file is not there; when the files hold more than the options allow, the least recently
    /// used are deleted. Caches on the same folder share one lock, so their writes never overlap.
    /// </summary>
    public class DocumentCache<TDocument> : IDocumentCache<TDocument>, IDocumentCacheWriter<TDocument> where TDocument : Document
    {
        private const string PartialFileExtension = ".part";
        private static readonly ConcurrentDictionary<string, SemaphoreSlim> FolderLocks = new ConcurrentDictionary<string, SemaphoreSlim>();

        private readonly IDocumentCacheDelegate<TDocument> _documentCacheDelegate;
        private readonly DocumentCacheOptions _options;

        public DocumentCache(IDocumentCacheDelegate<TDocument> documentCacheDelegate, DocumentCacheOptions options)
        {
            _documentCacheDelegate = documentCacheDelegate;
            _options = options;
        }

        private string FolderPath => Path.Combine(FileSystem.Current.LocalStorage.Path, "DocumentCache", _options.Name);

        private SemaphoreSlim FolderLock => FolderLocks.GetOrAdd(FolderPath, _ => new SemaphoreSlim(1, 1));

        /// <summary>
        /// Offline, the cached file or a <see cref="DocumentNotCachedException"/>. Online, the
        /// document's metadata is brought up to date first, and the file of the latest version is
        /// fetched when it is not cached.
        /// </summary>
        public async Task<string> GetFilePathAsync(TDocument document)
        {
            if (_documentCacheDelegate.IsOffline())
            {
                return CachedFilePath(document)
                    ?? throw new DocumentNotCachedException($"The document {document.CacheFileName} is not cached, and the device is offline.");
            }

            var latestDocument = await _documentCacheDelegate.UpdateDocumentMetadata(document).ConfigureAwait(false) ?? document;
            var cachedPath = CachedFilePath(latestDocument);
            if (cachedPath != null)
            {
                return cachedPath;
            }

            using (var data = await _documentCacheDelegate.FetchDocumentDataAsync(latestDocument).ConfigureAwait(false))
            {
                if (data == null)
                {
                    throw new DocumentNotCachedException($"No data could be fetched for the document {latestDocument.CacheFileName}.");
                }
                await Add(latestDocument, data).ConfigureAwait(false);
            }
            return Path.Combine(FolderPath, latestDocument.CacheFileName);
        }

        public async Task<Stream> GetFileStreamAsync(TDocument document)
        {
            var path = await GetFilePathAsync(document).ConfigureAwait(false);
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>
        /// Writes the data as the document's file, replacing the file it had. Then the documents
        /// that this one replaces are deleted, and the least recently used files while the cache
        /// holds more than its maximum size. Empty data is not cached.
        /// </summary>
        public async Task Add(TDocument document, Stream data)
        {
            var path = Path.Combine(FolderPath, document.CacheFileName);
            await FolderLock.WaitAsync().ConfigureAwait(false);
            try
            {
                Directory.CreateDirectory(FolderPath);
                var partialPath = path + PartialFileExtension;
                using (var file = new FileStream(partialPath, FileMode.Create, FileAccess.Write))
                {
                    await data.CopyToAsync(file).ConfigureAwait(false);
                }
                if (new FileInfo(partialPath).Length == 0)
                {
                    File.Delete(partialPath);
                    throw new DocumentNotCachedException($"The data of the document {document.CacheFileName} is empty.");
                }
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                File.Move(partialPath, path);
            }
            finally
            {
                FolderLock.Release();
            }

            await _documentCacheDelegate.OnDocumentAdded(document).ConfigureAwait(false);

            var replacedDocuments = await _documentCacheDelegate.DocumentsToDeleteAfterUpdating(document).ConfigureAwait(false);
            foreach (var replacedDocument in replacedDocuments ?? Enumerable.Empty<TDocument>())
            {
                var replacedPath = Path.Combine(FolderPath, replacedDocument.CacheFileName);
                if (replacedPath != path && File.Exists(replacedPath))
                {
                    File.Delete(replacedPath);
                    await _documentCacheDelegate.OnDocumentDeleted(replacedDocument).ConfigureAwait(false);
                }
            }

            await DeleteLeastRecentlyUsed(path).ConfigureAwait(false);
        }

        /// <summary>
        /// The path of the document's file when it is cached, or null. A file found counts as
        /// used now.
        /// </summary>
        private string CachedFilePath(TDocument document)
        {
            if (document.FileId == Guid.Empty)
            {
                return null;
            }
            var path = Path.Combine(FolderPath, document.CacheFileName);
            if (!File.Exists(path))
            {
                return null;
            }
            File.SetLastWriteTimeUtc(path, DateTime.UtcNow);
            return path;
        }

        /// <summary>
        /// Deletes the least recently used files, never the one kept, until the cache holds no
        /// more than its maximum size.
        /// </summary>
        private async Task DeleteLeastRecentlyUsed(string keptPath)
        {
            var files = new DirectoryInfo(FolderPath).GetFiles()
                .Where(file => file.Extension != PartialFileExtension)
                .OrderBy(file => file.LastWriteTimeUtc)
                .ToList();
            var totalSize = files.Sum(file => file.Length);
            foreach (var file in files)
            {
                if (totalSize <= _options.MaximumSize)
                {
                    break;
                }
                if (file.FullName == Path.GetFullPath(keptPath))
                {
                    continue;
                }
                totalSize -= file.Length;
                file.Delete();
                var fileIdText = file.Name.Substring(0, Math.Min(36, file.Name.Length));
                if (Guid.TryParse(fileIdText, out var fileId))
                {
                    await _documentCacheDelegate.OnDocumentDeletedForSpace(fileId).ConfigureAwait(false);
                }
            }
        }
    }
}
