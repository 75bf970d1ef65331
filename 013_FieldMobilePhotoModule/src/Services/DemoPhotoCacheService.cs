using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services;
using static Field.Mobile.Common.Services.FileCacheService;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Models.PhotoManagement;

namespace Field.Mobile.PhotoModule.Services
{
    public class DemoPhotoCacheService : IPhotoCacheService
    {
        public DemoPhotoCacheService()
        {
        }

        public Task Add(Photo photo, System.IO.Stream stream, CancellationToken cancellationToken = new CancellationToken())
        {
            return Task.CompletedTask;
        }

        public async Task<PathResult> GetFilePathResultAsync(Photo photo, CancellationToken cancellationToken = default)
        {
            // The path handed back is the photo's thumbnail URI, so viewers show the thumbnail
            // rather than a cached local file.
            return new PathResult(photo.ThumbnailUri, null);
        }

        public async Task<StreamResult> GetFileStreamResultAsync(Photo photo, CancellationToken cancellationToken = default)
        {
            // A stream is never available here; callers get a null stream plus this message and
            // must handle the failure result.
            return new StreamResult(null, "Cannot upload files in demo mode.");
        }
    }
}
