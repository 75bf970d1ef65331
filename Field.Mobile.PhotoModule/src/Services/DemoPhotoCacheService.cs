using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using static Field.Mobile.Common.Services.FileCacheService;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Models.PhotoManagement;
using Prism.Ioc;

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
            // Demo photos have no file of their own: the demo file cache hands back the bundled
            // sample image, as it does for the demo attachments.
            return await ContainerLocator.Container.Resolve<IFileCacheService>().GetFilePathResultAsync(new Models.PhotoCacheFile(null, null, null) { Photo = photo }, cancellationToken);
        }

        public async Task<StreamResult> GetFileStreamResultAsync(Photo photo, CancellationToken cancellationToken = default)
        {
            // A stream is never available here; callers get a null stream plus this message and
            // must handle the failure result.
            return new StreamResult(null, "Cannot upload files in demo mode.");
        }
    }
}
