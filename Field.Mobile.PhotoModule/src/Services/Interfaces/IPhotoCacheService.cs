using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services;
using Field.Models.PhotoManagement;

namespace Field.Mobile.PhotoModule.Services.Interfaces
{
    /// <summary>
    /// The photos' side of the shared file cache: stores a photo's data and hands back its local
    /// path or a stream, fetching it from the server when it is not cached yet.
    /// </summary>
    public interface IPhotoCacheService
    {
        Task Add(Photo photo, Stream stream, CancellationToken cancellationToken = default);
        Task<FileCacheService.PathResult> GetFilePathResultAsync(Photo photo, CancellationToken cancellationToken = default);
        Task<FileCacheService.StreamResult> GetFileStreamResultAsync(Photo photo, CancellationToken cancellationToken = default);
    }
}
