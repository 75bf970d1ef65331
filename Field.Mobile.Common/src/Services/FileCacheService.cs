/*
 * Wraps a document cache of CacheFile entries, turning lookups into result objects that carry a
 * path or stream, or an error message, instead of throwing. When an event aggregator is injected,
 * path and stream lookups publish FileSyncCompleteEvent with Completed or Failed. Path lookups run
 * one at a time behind a semaphore, while stream lookups and writes do not. Add writes through a
 * separate writer interface, which the injection constructor backs with the same cache object.
 */
using Common.Events;
using Field.Mobile.Common.Services.DocumentCache;
using Field.Mobile.Common.Services.Interfaces;
using Prism.Events;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using DralaRix.DocumentCache;

namespace Field.Mobile.Common.Services
{
    public class FileCacheService : IFileCacheService
    {
        /// <summary>
        /// Read side and write side of the cache; the injection constructor fills both with one
        /// DocumentCache instance.
        /// </summary>
        private readonly IDocumentCache<CacheFile> _documentCache;
        private readonly IDocumentCacheWriter<CacheFile> _documentCacheWriter;
    
        /// <summary>
        /// Property-injected, so it can be null when the class is built directly; every publish
        /// uses ?. to skip that case.
        /// </summary>
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        [InjectionConstructor]
        public FileCacheService(IConnectionService connectionService)
            :this(new DocumentCache<CacheFile>(new DocumentCacheDelegate(connectionService), new DocumentCacheOptions("", 104857600L)))
        { }

        /// <summary>
        /// Passes one instance as both reader and writer, which compiles because
        /// DocumentCache&lt;CacheFile&gt; implements both interfaces.
        /// </summary>
        private FileCacheService(DocumentCache<CacheFile> concreteCache)
            : this(concreteCache, concreteCache)
        { }

        SemaphoreSlim GetFilePathSemaphore { get; } = new SemaphoreSlim(1, 1);

        public FileCacheService(IDocumentCache<CacheFile> documentCache, IDocumentCacheWriter<CacheFile> documentCacheWriter)
        {
            _documentCache = documentCache;
            _documentCacheWriter = documentCacheWriter;
        }

        public async Task<PathResult> GetFilePathResultAsync(CacheFile cacheFile, CancellationToken? cancellationToken = null)
        {

            // WaitAsync is given no token, so a caller waits for the lock before its cancellation
            // is checked; the finally block releases the lock on every path.
            await GetFilePathSemaphore.WaitAsync();
            
            try
            {
                // Cancellation is checked only here; the token is not passed to the cache, so a
                // lookup that has started runs to the end.
                cancellationToken?.ThrowIfCancellationRequested();

                string filePath = await _documentCache.GetFilePathAsync(cacheFile);

                var pathResult = new PathResult(filePath, null);

                EventAggregator?.GetEvent<FileSyncCompleteEvent>().Publish(FileSyncKey.Completed);

                return pathResult;
            }
            catch (OperationCanceledException)
            {
                // Cancellation gets a localized message instead of the exception text, while other
                // failures below carry e.Message.
                var errorResult = new PathResult(null, Strings.FieldLocalization.Operation_Cancelled);

                EventAggregator?.GetEvent<FileSyncCompleteEvent>().Publish(FileSyncKey.Failed);

                return errorResult;
            }
            catch (Exception e)
            {
                var errorResult = new PathResult(null, e.Message);

                EventAggregator?.GetEvent<FileSyncCompleteEvent>().Publish(FileSyncKey.Failed);

                return errorResult;
            }
            finally
            {
                GetFilePathSemaphore.Release();
            }
        }

        public async Task<StreamResult> GetFileStreamResultAsync(CacheFile cacheFile, CancellationToken? cancellationToken = null)
        {
            try
            {
                // Runs without the semaphore, so stream lookups can overlap each other and overlap
                // path lookups.
                cancellationToken?.ThrowIfCancellationRequested();

                var fileStream = await _documentCache.GetFileStreamAsync(cacheFile);

                var fileResult = new StreamResult(fileStream, null);

                EventAggregator?.GetEvent<FileSyncCompleteEvent>().Publish(FileSyncKey.Completed);

                return fileResult;
            }
            catch (OperationCanceledException)
            {
                var result = new StreamResult(null, Strings.FieldLocalization.Operation_Cancelled);
                EventAggregator?.GetEvent<FileSyncCompleteEvent>().Publish(FileSyncKey.Failed);

                return result;
            }
            catch (Exception e)
            {
                EventAggregator?.GetEvent<FileSyncCompleteEvent>().Publish(FileSyncKey.Failed);
                return new StreamResult(null, e.Message);
            }
        }

        /// <summary>
        /// Cancellation before the write returns silently, but failures from the writer itself
        /// reach the caller, unlike failures in the two lookups.
        /// </summary>
        public async Task Add(CacheFile cacheFile, Stream cacheData, CancellationToken? cancellationToken = null)
        {
            try
            {
                cancellationToken?.ThrowIfCancellationRequested();

                await _documentCacheWriter.Add(cacheFile, cacheData);
            }
            catch (OperationCanceledException)
            {
                return;
            }
        }

        public class PathResult
        {
            public string FilePath { get; }
            /// <summary>
            /// HasError looks only at the message, so a result with a null path and a null message
            /// reports no error.
            /// </summary>
            public bool HasError => !string.IsNullOrEmpty(ErrorMessage);
            public string ErrorMessage { get; }

            public PathResult(string filePath, string errorMessage)
            {
                FilePath = filePath;
                ErrorMessage = errorMessage;
            }

            public static PathResult Empty => new PathResult("", "");

            public T Then<T>(Func<string, T> filePathFunc, Func<string, T> errorMessageFunc)
            {
                // Branches on whether FilePath is null, not on HasError, so a result holding both
                // a path and a message takes the path branch.
                return FilePath == null
                    ? errorMessageFunc(ErrorMessage)
                    : filePathFunc(FilePath);
            }
        }

        public class StreamResult
        {
            public Stream FileStream { get; }
            public bool HasError => !string.IsNullOrEmpty(ErrorMessage);
            public string ErrorMessage { get; }

            public StreamResult(Stream fileStream, string errorMessage)
            {
                FileStream = fileStream;
                ErrorMessage = errorMessage;
            }

            /// <summary>
            /// Empty has a null stream, so Match sends it to the error function.
            /// </summary>
            public static StreamResult Empty => new StreamResult(null, "");

            public T Match<T>(Func<Stream, T> fileStreamFunc, Func<string, T> errorMessageFunc)
            {
                return FileStream == null
                    ? errorMessageFunc(ErrorMessage)
                    : fileStreamFunc(FileStream);
            }
        }
    }
}
