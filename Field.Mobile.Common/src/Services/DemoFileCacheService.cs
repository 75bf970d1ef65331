/*
 * Stands in for the file cache in demo mode, with no real download, upload or storage. A path
 * request resets a temp subfolder, has IDemoModeService write a demo file into it and returns that
 * file's path: a demo PDF for PDF extensions and a demo image for any other extension. A stream
 * request always fails with a message, and Add discards its input.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.DocumentCache;
using Field.Mobile.Common.Services.Interfaces;
using DralaRix.Storage;
using Xamarin.Forms.Internals;

namespace Field.Mobile.Common.Services
{
    public class DemoFileCacheService : IFileCacheService
    {
        private readonly ITempFolderService _tempFileService;
        private readonly IFileSystem _fileSystemService;

        private readonly IDemoModeService _demoModeService;

        public DemoFileCacheService(ITempFolderService tempFileService, IFileSystem fileSystemService, IDemoModeService demoModeService)
        {
            _tempFileService = tempFileService;
            _fileSystemService = fileSystemService;
            _demoModeService = demoModeService;
        }

        /// <summary>
        /// Always returns no stream plus an error message. It is async with no await, so it
        /// completes synchronously.
        /// </summary>
        public async Task<FileCacheService.StreamResult> GetFileStreamResultAsync(CacheFile cacheFile, CancellationToken? cancellationToken = null)
        {
            return new FileCacheService.StreamResult(null, "Cannot upload files in demo mode.");
        }

        public async Task<FileCacheService.PathResult> GetFilePathResultAsync(CacheFile cacheFile, CancellationToken? cancellationToken = null)
        {
            var demoAttachmentFolder = await GetDemoAttachmentFolder();

            // Extension is upper-cased and compared with "PDF" with no leading dot, so "pdf" and
            // "Pdf" both match. A null Extension throws here.
            if (cacheFile.Extension.ToUpper() == "PDF")
            {
                string pdfFilePath = await _demoModeService.SaveDemoPdfAttachment(demoAttachmentFolder);
                return new FileCacheService.PathResult(pdfFilePath, null);
            }

            var demoAttachmentFile = await _demoModeService.SaveDemoImageAttachment(demoAttachmentFolder);

            return new FileCacheService.PathResult(demoAttachmentFile.Path, null);
        }

        private async Task<IFolder> GetDemoAttachmentFolder()
        {
            string tempFolderPath = _tempFileService.TempFolderPath;
            IFolder tempFolder = await _fileSystemService.GetFolderFromPathAsync(tempFolderPath);
            // ReplaceExisting recreates AttachmentImages on every path request, so a path returned
            // earlier may no longer exist after the next call.
            IFolder demoAttachmentFolder = await tempFolder.CreateFolderAsync("AttachmentImages", CreationCollisionOption.ReplaceExisting);
            return demoAttachmentFolder;
        }

        /// <summary>
        /// The stream is neither read nor disposed here, so the caller keeps ownership of it.
        /// </summary>
        public Task Add(CacheFile cacheFile, Stream fileStream, CancellationToken? cancellationToken = null)
        {
            return Task.CompletedTask;
        }
    }
}
