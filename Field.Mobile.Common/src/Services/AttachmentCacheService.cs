/*
 * Adapts Attachment models to the CacheFile objects that IFileCacheService works with. Forms
 * attachments become DocumentCacheFormAttachment and all other entity types become
 * DocumentCacheAttachment. Both kinds carry the rest service and are keyed by the attachment's
 * ClientId. Each public method builds a fresh cache object and delegates the path, stream or add
 * operation to the file cache.
 */
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Field.DTOs;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Field.Mobile.Common.Services.DocumentCache;

namespace Field.Mobile.Common.Services
{
    public class AttachmentCacheService : IAttachmentCacheService
    {
        private readonly IFileCacheService _fileCacheService;
        private readonly IRestService _restService;

        public AttachmentCacheService(IFileCacheService fileCacheService, IRestService restService)
        {
            _fileCacheService = fileCacheService;
            _restService = restService;
        }

        public async Task<FileCacheService.PathResult> GetFilePathResultAsync(Attachment attachment)
        {
            var cacheAttachment = AttachmentToCacheFile(attachment);
            return await _fileCacheService.GetFilePathResultAsync(cacheAttachment);
        }

        /// <summary>
        /// FileId comes from ClientId rather than the server Id, so the attachment's ClientId is
        /// what locates its cached file. Extension and Size are copied from FileType and FileSize.
        /// </summary>
        private CacheFile AttachmentToCacheFile(Attachment attachment)
        {
            if (attachment.EntityType == AttachmentEntityType.Forms)
            {
                return new DocumentCacheFormAttachment(_restService)
                {
                    CoreAttachment = attachment,
                    FileId = attachment.ClientId,
                    Extension = attachment.FileType,
                    Size = attachment.FileSize,
                };
            }

            return new DocumentCacheAttachment(_restService)
            {
                CoreAttachment = attachment,
                FileId = attachment.ClientId,
                Extension = attachment.FileType,
                Size = attachment.FileSize,
            };
        }

        public async Task<FileCacheService.StreamResult> GetFileStreamResultAsync(Attachment attachment)
        {
            var cacheAttachment = AttachmentToCacheFile(attachment);
            return await _fileCacheService.GetFileStreamResultAsync(cacheAttachment);
        }
        public async Task Add(Attachment attachment, Stream stream)
        {
            var cacheAttachment = AttachmentToCacheFile(attachment);
            await _fileCacheService.Add(cacheAttachment, stream);
        }
    }
}
