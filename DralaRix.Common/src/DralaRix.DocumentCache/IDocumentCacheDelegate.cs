using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace DralaRix.DocumentCache
{
    /// <summary>
    /// What the document cache asks of the app: the latest metadata and data of a document, the
    /// documents it replaces, whether the device is offline, and what to do when documents come
    /// and go.
    /// </summary>
    public interface IDocumentCacheDelegate<TDocument> where TDocument : Document
    {
        Task<IEnumerable<TDocument>> DocumentsToDeleteAfterUpdating(TDocument document);
        Task<Stream> FetchDocumentDataAsync(TDocument document);
        bool IsOffline();
        Task OnDocumentAdded(TDocument document);
        Task OnDocumentDeleted(TDocument document);
        Task OnDocumentDeletedForSpace(Guid fileID);
        Task<TDocument> UpdateDocumentMetadata(TDocument requestedDocument);
    }
}
