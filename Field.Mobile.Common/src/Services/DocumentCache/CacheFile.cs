using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DralaRix.DocumentCache;

namespace Field.Mobile.Common.Services.DocumentCache
{
    /// <summary>
    /// Defines a generic Document than can be cached to disk.
    /// </summary>
    public abstract class CacheFile : Document
    {
        /// <summary>
        /// Updates the document metadata.
        /// 
        /// Does nothing by default, but this gives an opportunity for the document to update its metadata.
        /// This metadata is saved to disk and indexed by the document cache.
        /// </summary>
        /// <returns>The task.</returns>
        public abstract Task<CacheFile> UpdateDocumentMetadata();

        /// <summary>
        /// Fetches the underlying document data for the cache.
        /// </summary>
        /// <returns></returns>
        public abstract Task<Stream> FetchDocumentDataAsync();

        /// <summary>
        /// Returns a list of documents to purge every time a new document has successfully updating
        /// in the document cache.
        /// </summary>
        /// <returns>The to delete after updating.</returns>
        public abstract Task<IEnumerable<CacheFile>> DocumentsToDeleteAfterUpdating();

        /// <summary>
        /// Called when this document has been added to the document cache.
        /// </summary>
        /// <returns>The document added.</returns>
        public virtual Task OnDocumentAdded()
        {
            // Default hook; subclasses override only when they need to react after the cache
            // stores this document.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Called when this document has been deleted from the document cache.
        /// </summary>
        /// <returns>The document deleted.</returns>
        public virtual Task OnDocumentDeleted()
        {
            // Default hook; completes at once so the cache can await it without a null check.
            return Task.CompletedTask;
        }
    }
}
