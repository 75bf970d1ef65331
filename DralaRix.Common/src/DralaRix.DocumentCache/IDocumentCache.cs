using System.IO;
using System.Threading.Tasks;

namespace DralaRix.DocumentCache
{
    /// <summary>
    /// Gives the cached file of a document, fetching it first when it is not cached.
    /// </summary>
    public interface IDocumentCache<TDocument> where TDocument : Document
    {
        Task<string> GetFilePathAsync(TDocument document);
        Task<Stream> GetFileStreamAsync(TDocument document);
    }
}
