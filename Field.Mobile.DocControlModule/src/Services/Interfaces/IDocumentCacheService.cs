/*
 * Contract for a local document cache: resolve a cached file path for a document version, store a
 * document's data from a stream, and read a document's current version.
 */
using System.Threading.Tasks;

using Field.Models;

using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;

using System.IO;

namespace Field.Mobile.DocControlModule.Services.Interfaces
{
    public interface IDocumentCacheService
    {
        Task<FileCacheService.PathResult> GetFilePathResultAsync(ProjectIdentifier project, long documentId, string documentName, long documentVersionId, System.Guid documentClientVersionId);

        Task Add(Document document, Stream documentData);

        Task<DocumentVersion> ReadCurrentVersion(Document coreDocument);
    }
}
