using System.IO;
using System.Threading.Tasks;

namespace DralaRix.DocumentCache
{
    /// <summary>
    /// Puts a document's data into the cache.
    /// </summary>
    public interface IDocumentCacheWriter<TDocument> where TDocument : Document
    {
        Task Add(TDocument document, Stream data);
    }
}
