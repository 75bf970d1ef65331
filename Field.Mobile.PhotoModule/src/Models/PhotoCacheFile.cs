/*
 * A document-cache entry for one photo. Assigning Photo sets the cache key, extension and, when
 * known, the size. FetchDocumentDataAsync makes two calls: it reads the photo's blob metadata from
 * the versioned project endpoint, then opens a stream from the returned SAS address. It returns
 * null when there is no photo, the device is offline or the server sends no blob. The
 * metadata-update and post-update-delete overrides do nothing, so the cache keeps only the
 * downloaded content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using Field.Mobile.Common.Services.DocumentCache;
using Field.Models.PhotoManagement;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Helpers;
using Field.DTOs;
using Field.DTOs.PhotoManagement;

namespace Field.Mobile.PhotoModule.Models
{
    public class PhotoCacheFile : CacheFile
    {
        private Photo _photo;

        protected IRestService _restService;
        protected IConnectionService _connectionService;
        protected IAppSettingService _appSettingService;

        public Photo Photo
        {
            get => _photo;
            // FileId and Extension are derived only on a non-null assignment. Setting null leaves
            // the previous values in place, and Size is updated only when the photo carries a
            // blob.
            set
            {
                _photo = value;

                if (_photo != null)
                {
                    FileId = _photo.ClientId;
                    Extension = FileHelper.GetFileExtension(_photo.Name);

                    if (_photo.Blob != null)
                    {
                        Size = _photo.Blob.Size;
                    }
                }
            }
        }

        public PhotoCacheFile(IRestService restService, IConnectionService connectionService, IAppSettingService appSettingService)
        {
            _restService = restService;
            _connectionService = connectionService;
            _appSettingService = appSettingService;
        }

        /// <summary>
        /// No other cache entries are removed when this one is refreshed.
        /// </summary>
        public override async Task<IEnumerable<CacheFile>> DocumentsToDeleteAfterUpdating()
        {
            return await Task.FromResult(Enumerable.Empty<CacheFile>());
        }

        /// <summary>
        /// Returns the same instance, so metadata stays as set through Photo.
        /// </summary>
        public override async Task<CacheFile> UpdateDocumentMetadata()
        {
            return await Task.FromResult(this);
        }

        public override async Task<Stream> FetchDocumentDataAsync()
        {
            var photo = Photo;

            if (photo == null)
            {
                return null;
            }

            var identifier = new ProjectIdentifier(photo);
            // The endpoint is built from the photo's project identity and server Id.
            var uri = new TeamUriBuilder().ProjectEndpoint(identifier).Photos(photo.Id).Blob().BuildVersionedEndpoint();

            if (!_connectionService.IsOnline())
            {
                return null;
            }

            MobileResponse<PhotoDto> response = await _restService.Get<MobileResponse<PhotoDto>>(uri);
            var photoDto = response.Result;

            if (photoDto?.Blob == null)
            {
                return null;
            }

            // The server's blob size replaces the one taken from the local photo, so later size
            // checks use the downloaded content's size.
            Size = photoDto.Blob.Size;

            // The SAS address from the metadata response is what gives access to the blob content.
            var fileStream = await _restService.GetFileStream(photoDto.Blob.SAS);

            return fileStream;
        }
    }
}
