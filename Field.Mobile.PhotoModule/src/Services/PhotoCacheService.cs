/*
 * Wraps each Photo in a PhotoCacheFile and passes it to the shared file cache service, which does
 * the actual storing, path lookup and stream lookup. The wrapper also carries the REST, connection
 * and app-setting services given to the constructor. Every public method builds a new wrapper per
 * call, so no photo state is kept between calls.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Models.PhotoManagement;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.PhotoModule.Services
{
    public class PhotoCacheService : IPhotoCacheService
    {
        private readonly IFileCacheService _fileCacheService;
        private readonly IRestService _restService;
        private readonly IConnectionService _connectionService;
        private readonly IAppSettingService _appSettingService;

        public PhotoCacheService(
            IFileCacheService fileCacheService,
            IRestService restService,
            IConnectionService connectionService,
            IAppSettingService appSettingService)
        {
            _fileCacheService = fileCacheService;
            _restService = restService;
            _connectionService = connectionService;
            _appSettingService = appSettingService;
        }

        /// <summary>
        /// A null photo yields a null cache file, and that null is passed on to the file cache
        /// service unchanged by each caller below.
        /// </summary>
        private Common.Services.DocumentCache.CacheFile PhotoToCacheFile(Photo photo)
        {
            if (photo == null)
            {
                return null;
            }

            // A fresh wrapper is built on every call and only the Photo property is set beyond the
            // constructor services, so two calls for the same photo produce separate objects.
            return new Models.PhotoCacheFile(_restService, _connectionService, _appSettingService)
            {
                Photo = photo,
            };
        }

        public async Task Add(Photo photo, System.IO.Stream stream, CancellationToken cancellationToken = default)
        {
            var photoCacheFile = PhotoToCacheFile(photo);
            await _fileCacheService.Add(photoCacheFile, stream, cancellationToken);
        }

        public async Task<Common.Services.FileCacheService.PathResult> GetFilePathResultAsync(Photo photo, CancellationToken cancellationToken = default)
        {
            var photoCacheFile = PhotoToCacheFile(photo);
            var pathResult = await _fileCacheService.GetFilePathResultAsync(photoCacheFile, cancellationToken);
            return pathResult;
        }

        public async Task<Common.Services.FileCacheService.StreamResult> GetFileStreamResultAsync(Photo photo, CancellationToken cancellationToken = default)
        {
            var photoCacheFile = PhotoToCacheFile(photo);
            var streamResult = await _fileCacheService.GetFileStreamResultAsync(photoCacheFile, cancellationToken);
            return streamResult;
        }
    }
}
