/*
 * Implements the document cache's delegate interface for CacheFile by forwarding each per-document
 * callback to the matching method on the document itself. Fetching, metadata refresh, purging and
 * add/delete notifications are therefore decided by the CacheFile subclass. Only the offline check
 * uses the injected connection service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using DralaRix.DocumentCache;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Mobile.Common.Services.DocumentCache
{
    /// <summary>
    /// Defines a Document Cache Delegate for Field.
    /// </summary>
    public class DocumentCacheDelegate : IDocumentCacheDelegate<CacheFile>
    {
        private IConnectionService _connectionService;

        public DocumentCacheDelegate(IConnectionService connectionService)
        {
            _connectionService = connectionService;
        }

        /// <summary>
        /// The purge list comes from the document that was just updated. The attachment documents
        /// return an empty list.
        /// </summary>
        public async Task<IEnumerable<CacheFile>> DocumentsToDeleteAfterUpdating(CacheFile document)
        {
            return await document.DocumentsToDeleteAfterUpdating();
        }

        public async Task<Stream> FetchDocumentDataAsync(CacheFile document)
        {
            return await document.FetchDocumentDataAsync();
        }

        /// <summary>Determines whether we are offline.</summary>
        public bool IsOffline()
        {
            // Offline is the negation of IsOnline, so the connection service's state at call time
            // decides the result.
            return !_connectionService.IsOnline();
        }

        public async Task OnDocumentAdded(CacheFile document)
        {
            await document.OnDocumentAdded();
        }

        public async Task OnDocumentDeleted(CacheFile document)
        {
            await document.OnDocumentDeleted();
        }

        public async Task OnDocumentDeletedForSpace(Guid fileID)
        {
            
        }

        public async Task<CacheFile> UpdateDocumentMetadata(CacheFile requestedDocument)
        {
            return await requestedDocument?.UpdateDocumentMetadata();
        }
    }
}
